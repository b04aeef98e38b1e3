/*
 * Tracks the hearing instruments' BLE connection and battery state for a video call and
 * republishes it through BleConnectionStateChanged and HiBatteryLevelChanged.
 * SetupVideoCallBleServices has to run first: it records the pairing type and, only for
 * TelecareBle, the side type and hearing system. If the system does not exist yet, the service
 * waits for the adapter's creation event. It then subscribes to the system's connection and
 * battery events and reports each configured side as connected. CleanUpVideoCallBleServices
 * reverses whichever subscription is active. Battery percentages become Normal or Low against a
 * threshold read once at construction.
 */
using System;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallBleService : IVideoCallBleService
    {
        /// <summary>
        /// Copied from configuration in the constructor, so this instance keeps the value it saw
        /// then; percentages at or above it count as Normal.
        /// </summary>
        private readonly int _hiLowBatteryThresholdInPercentage;
        private readonly IVideoCallAdapter _videoCallAdapter;
        private readonly IVideoCallLogger _videoCallLogger;

        /// <summary>
        /// Null until the adapter supplies a hearing system, either during setup or in
        /// OnBleHearingSystemCreated; every query method falls back to a default result while it is
        /// null.
        /// </summary>
        private IBleHearingSystem _bleHearingSystem;
        private PairingType _pairingType;
        private SideType _sideType;

        public PairingType PairingType => _pairingType;
        public SideType SideType => _sideType;
        
        public event Action<BleConnectionState, Side> BleConnectionStateChanged;
        public event Action<HiBatteryLevel, Side> HiBatteryLevelChanged;

        public VideoCallBleService(IVideoCallAdapter videoCallAdapter, IVideoCallConfigurationService videoCallConfigurationService, IVideoCallLogger videoCallLogger)
        {
            _videoCallAdapter = videoCallAdapter;
            _videoCallLogger = videoCallLogger;

            _hiLowBatteryThresholdInPercentage = videoCallConfigurationService.VideoCallConfiguration
                .HiLowBatteryThresholdInPercentage;
        }

        public void SetupVideoCallBleServices()
        {
            _videoCallLogger.Message("SetupVideoCallBleServices START");

            var videoCallBleModel = _videoCallAdapter.GetVideoCallBleModel();
            _pairingType = videoCallBleModel.PairingType;
            
            _videoCallLogger.Message($"PairingType: {_pairingType}");
            
            // Non-Telecare pairings return with _sideType and _bleHearingSystem untouched, so the
            // query methods keep returning their null-system defaults.
            if (_pairingType != PairingType.TelecareBle)
            {
                // Telecare BLE registration should only happen when it's a Telecare BLE device
                return;
            }
            
            _sideType = videoCallBleModel.SideType;
            _bleHearingSystem = _videoCallAdapter.GetBleHearingSystem();
            
            RegisterBleHearingSystemWithNotifications();
        }
        
        public void CleanUpVideoCallBleServices()
        {
            if (_pairingType == PairingType.TelecareBle)
            {
              _videoCallLogger.Message("CleanUpVideoCallBleServices");
              // A null system means setup is still waiting on the creation event. That handler and
              // the adapter's connection-change registration are undone here, and
              // UnRegisterBleNotifications then has nothing to remove.
              if (_bleHearingSystem == null)
              {
                  _videoCallAdapter.OnBleHearingSystemCreated -= OnBleHearingSystemCreated;
                  _videoCallAdapter.UnRegisterBleSystemConnectionChanges();
              }
              // Removing an event handler that was never added does nothing, so this runs whether
              // or not the notifications were registered.
              UnRegisterBleNotifications();
            }
        }

        public async Task<HiBatteryLevel> GetHiBatteryLevelAsync(Side side)
        {
            _videoCallLogger.Message($"GetHiBatteryLevelAsync for: {side}");

            // Unknown is returned before setup, for non-Telecare pairings, and while the system is
            // still being created.
            if (_bleHearingSystem == null)
            {
                return HiBatteryLevel.Unknown;
            }

            try
            {
                var batteryLevel = await _bleHearingSystem.BatteryManager.GetBatteryLevelAsync(side);

                _videoCallLogger.Message($"BatteryLevel: {batteryLevel.Percentage} Side: {side}");
                
                return GetHiBatteryLevel(batteryLevel.Percentage);
            }
            catch (Exception e)
            {
                _videoCallLogger.Message("Exception in GetHiBatteryLevelAsync");
                _videoCallLogger.Exception(e, "Exception occurred");

                return HiBatteryLevel.Unknown;
            }
        }

        public BleConnectionState GetBleConnectionState(Side side)
        {
            _videoCallLogger.Message($"GetBleConnectionState for: {side}");

            if (_bleHearingSystem == null)
            {
                // A missing system yields Disconnected, whereas a failing query yields Unknown, so
                // callers can tell the two cases apart.
                return BleConnectionState.Disconnected;
            }

            try
            {
                var bleConnectionState = _bleHearingSystem.DeviceStateManager.GetConnectionStatus(side);
                
                _videoCallLogger.Message($"BleConnectionState: {bleConnectionState} Side: {side}");

                return bleConnectionState;
            }
            catch (Exception e)
            {
                _videoCallLogger.Message("Exception in GetBleConnectionState");
                _videoCallLogger.Exception(e, "Exception occurred");

                return BleConnectionState.Unknown;
            }
        }

        private void RegisterBleHearingSystemWithNotifications()
        {
            if (_bleHearingSystem == null)
            {
                _videoCallLogger.Message("BleHearingSystem is NULL. Register for OnBleHearingSystemCreated");
                // The handler runs once, because OnBleHearingSystemCreated removes itself and the
                // connection-change registration.
                _videoCallAdapter.OnBleHearingSystemCreated += OnBleHearingSystemCreated;
                _videoCallAdapter.RegisterBleSystemConnectionChanges();
            }
            else
            {
                _videoCallLogger.Message("BleHearingSystem is NOT null");
                RegisterBleNotifications();
            }
        }

        private void OnBleHearingSystemCreated()
        {
            // Unsubscribing first means a repeated creation event cannot re-run registration and
            // attach the notification handlers a second time.
            _videoCallAdapter.UnRegisterBleSystemConnectionChanges();
            _videoCallAdapter.OnBleHearingSystemCreated -= OnBleHearingSystemCreated;
            
            _bleHearingSystem = _videoCallAdapter.GetBleHearingSystem();
            
            _videoCallLogger.Message("OnBleHearingSystemCreated : NotifyConnectionStateChanged");
            
            RegisterBleNotifications();
            // Reports Connected for the sides in _sideType without querying device state: Left or
            // Right raises one event, Both raises two.
            NotifyConnectionStateChangedDependingOnHearingInstrumentSide();
        }
        
        private void NotifyConnectionStateChangedDependingOnHearingInstrumentSide()
        {
            if (SideType.Left == _sideType || SideType.Both == _sideType)
            {
                NotifyConnectionStateChanged(BleWrapper.Core.Models.ConnectionState.Connected, Side.Left);
            }
            if (SideType.Right == _sideType || SideType.Both == _sideType)
            {
                NotifyConnectionStateChanged(BleWrapper.Core.Models.ConnectionState.Connected, Side.Right);
            }
        }

        private void RegisterBleNotifications()
        {
            _videoCallLogger.Message("RegisterBleNotifications");

            if (_bleHearingSystem != null)
            {
                // Both handlers are attached together here and removed together in
                // UnRegisterBleNotifications, which keeps the pair balanced.
                _bleHearingSystem.DeviceStateManager.ConnectionStatusChanged += OnHiConnectionStatusChanged;
                _bleHearingSystem.BatteryManager.BatteryLevelChanged += OnBatteryLevelChanged;
            }
        }

        private void UnRegisterBleNotifications()
        {
            _videoCallLogger.Message("UnRegisterBleNotifications");

            if (_bleHearingSystem != null)
            {
                _bleHearingSystem.DeviceStateManager.ConnectionStatusChanged -= OnHiConnectionStatusChanged;
                _bleHearingSystem.BatteryManager.BatteryLevelChanged -= OnBatteryLevelChanged;
            }
        }

        private void OnHiConnectionStatusChanged(object sender, BleWrapper.Core.Models.ConnectionStatusChangeArgs connectionStatusChangeArgs)
        {
            // Null event args are dropped without logging or raising an event.
            if (connectionStatusChangeArgs == null)
            {
                return;
            }

            _videoCallLogger.Message($"HiConnectionStatusChanged: {connectionStatusChangeArgs.ConnectionState} , Side: {connectionStatusChangeArgs.Side}");

            NotifyConnectionStateChanged(connectionStatusChangeArgs.ConnectionState, connectionStatusChangeArgs.Side);
        }

        private void NotifyConnectionStateChanged(BleWrapper.Core.Models.ConnectionState connectionState, Side side)
        {
            // Every state other than Connected is reported as Disconnected.
            var bleConnectionState = BleConnectionState.Disconnected;
            if (connectionState == BleWrapper.Core.Models.ConnectionState.Connected)
            {
                bleConnectionState = BleConnectionState.Connected;
            }

            // Subscribers run synchronously inside the BLE callback; with no subscribers nothing
            // is raised.
            BleConnectionStateChanged?.Invoke(bleConnectionState, side);
        }
        
        private void OnBatteryLevelChanged(object sender, BleWrapper.Core.Models.BatteryLevelChangedArgs batteryLevelChangedArgs)
        {
            if (batteryLevelChangedArgs == null)
            {
                return;
            }
            
            _videoCallLogger.Message($"BatteryLevelChanged: {batteryLevelChangedArgs.LevelInPercent} , Side: {batteryLevelChangedArgs.Side}");

            HiBatteryLevelChanged?.Invoke(GetHiBatteryLevel(batteryLevelChangedArgs.LevelInPercent), batteryLevelChangedArgs.Side);
        }

        private HiBatteryLevel GetHiBatteryLevel(int batteryInPercentage)
        {
            // With a threshold of 20, readings of 20 or more give Normal and 19 or less give Low;
            // a number never maps to Unknown.
            return batteryInPercentage >= _hiLowBatteryThresholdInPercentage ? HiBatteryLevel.Normal : HiBatteryLevel.Low;
        }

    }
}
