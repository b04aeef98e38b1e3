using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.GattServices;
using BleWrapper.Core.Internals.GattServices.FapiService;
using BleWrapper.Core.Internals.GattServices.HiService;
using BleWrapper.Core.Internals.GattServices.ProgrammingService;
using BleWrapper.Core.Internals.Manager.ConfigurationManager;
using BleWrapper.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiProtocol.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using static Foundation.Core.BusinessLayer.Logger.LogChannels;

namespace BleWrapper.Core.Internals.Manager.HearingSystem
{
    /// <summary>
    /// Reports the link state of each hearing aid.
    /// </summary>
    internal class DeviceStateManager : IBleDeviceStateManager
    {
        private readonly BleHearingSystem _hearingSystem;

        public event EventHandler<ConnectionStatusChangeArgs> ConnectionStatusChanged;

        public DeviceStateManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
            foreach (var hearingAid in hearingSystem.HearingAidsInternal)
            {
                var side = hearingAid.Side;
                hearingAid.ConnectionStateChanged += (sender, state) =>
                {
                    Log.Message($"Connection state changed to {state}.", _hearingSystem.ToString(side), Ble);
                    ConnectionStatusChanged?.Invoke(this, new ConnectionStatusChangeArgs(side, state));
                };
            }
        }

        public ConnectionState GetConnectionState(Side side)
        {
            return _hearingSystem.GetHearingAidInternal(side).ConnectionState;
        }

        public BleConnectionState GetConnectionStatus(Side side)
        {
            return GetConnectionState(side) == ConnectionState.Connected ? BleConnectionState.Connected : BleConnectionState.Disconnected;
        }
    }

    /// <summary>
    /// Name and brand each hearing aid advertised in the scan.
    /// </summary>
    internal class DiscoveryInformationManager : IBleDiscoveryInformationManager
    {
        private readonly BleHearingSystem _hearingSystem;

        public DiscoveryInformationManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
        }

        public string GetName(Side side) => ((BleHearingAid)_hearingSystem.GetHearingAidInternal(side)).Name;

        public Brand GetBrand(Side side) => new Brand(((BleHearingAid)_hearingSystem.GetHearingAidInternal(side)).Device.Brand);
    }

    /// <summary>
    /// Keeps the last active program info per ear, read on first use and updated from the
    /// hearing aid's notifications. A disconnect forgets it.
    /// </summary>
    internal class ActiveProgramInfoManager : IActiveProgramInfoManager
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly ConcurrentDictionary<Side, CharacteristicEventArgs> _infos = new ConcurrentDictionary<Side, CharacteristicEventArgs>();
        private readonly ConcurrentDictionary<object, byte> _requesters = new ConcurrentDictionary<object, byte>();

        public event EventHandler<CharacteristicEventArgs> ActiveProgramInfoChanged;

        public ActiveProgramInfoManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
            foreach (var hearingAid in hearingSystem.HearingAidsInternal)
            {
                var side = hearingAid.Side;
                hearingAid.Device.Notified += (sender, notification) =>
                {
                    if (!ActiveProgramInfo.Versions.Contains(notification.Characteristic))
                    {
                        return;
                    }

                    var args = new CharacteristicEventArgs(side, notification.Characteristic, notification.Data);
                    _infos[side] = args;
                    ActiveProgramInfoChanged?.Invoke(this, args);
                };
                hearingAid.ConnectionStateChanged += (sender, state) =>
                {
                    if (state == ConnectionState.Disconnected)
                    {
                        _infos.TryRemove(side, out _);
                    }
                };
            }
        }

        public async Task<bool> InitializeAsync(object requester, Side side, CancellationToken cancellationToken)
        {
            _requesters[requester] = 0;
            if (_infos.ContainsKey(side))
            {
                return true;
            }

            try
            {
                var device = _hearingSystem.GetHearingAidInternal(side).BleDevice;
                var characteristic = await device.GetCharacteristicAsync(HiService.Service, ActiveProgramInfo.Characteristic);
                var data = await device.ReadAsync(HiService.Service, characteristic.Id, cancellationToken);
                _infos[side] = new CharacteristicEventArgs(side, characteristic.Id, data);
                return true;
            }
            catch (InvalidSideException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Exception(e, null, Ble, _hearingSystem.ToString(side));
                return false;
            }
        }

        public CharacteristicEventArgs GetActiveProgramInfo(Side side)
        {
            return _infos.TryGetValue(side, out var info) ? info : throw new BleWrapperException("Active program info not initialized.");
        }
    }

    /// <summary>
    /// The active program per ear, decoded from active program info.
    /// </summary>
    internal class ProgramManager : IBleProgramManager
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly IActiveProgramInfoProtocol _protocol;
        private readonly ConcurrentDictionary<Side, ProgramId> _programs = new ConcurrentDictionary<Side, ProgramId>();

        public event EventHandler<ProgramInfoChangedArgs> ProgramChanged;

        public ProgramManager(BleHearingSystem hearingSystem, IActiveProgramInfoProtocol protocol)
        {
            _hearingSystem = hearingSystem;
            _protocol = protocol;
            hearingSystem.ActiveProgramInfoManager.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;
        }

        public async Task<ProgramId> GetCurrentProgramIdAsync(Side side, CancellationToken cancellationToken)
        {
            if (!await _hearingSystem.ActiveProgramInfoManager.InitializeAsync(this, side, cancellationToken))
            {
                throw new BleWrapperException("Cannot read the active program.");
            }

            var info = _hearingSystem.ActiveProgramInfoManager.GetActiveProgramInfo(side);
            var programId = _protocol.ToProgramId(info.Id, info.Data);
            _programs[side] = programId;
            return programId;
        }

        private void OnActiveProgramInfoChanged(object sender, CharacteristicEventArgs args)
        {
            var programId = _protocol.ToProgramId(args.Id, args.Data);
            var known = _programs.TryGetValue(args.Side, out var old);
            _programs[args.Side] = programId;
            if (known && old == programId)
            {
                return;
            }

            Log.Message($"Program changed to {programId}.", _hearingSystem.ToString(args.Side), Ble);
            ProgramChanged?.Invoke(this, new ProgramInfoChangedArgs(args.Side, programId));
        }
    }

    /// <summary>
    /// Raises a change of the side-look / narrow-focus setting carried in active program info.
    /// </summary>
    internal class SlnfManager : ISlnfManager
    {
        private readonly IActiveProgramInfoProtocol _protocol;
        private readonly ConcurrentDictionary<Side, SlnfInfo> _values = new ConcurrentDictionary<Side, SlnfInfo>();

        public event EventHandler<SlnfChangedArgs> SlnfInfoChanged;

        public SlnfManager(BleHearingSystem hearingSystem, IActiveProgramInfoProtocol protocol)
        {
            _protocol = protocol;
            hearingSystem.ActiveProgramInfoManager.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;
        }

        private void OnActiveProgramInfoChanged(object sender, CharacteristicEventArgs args)
        {
            SlnfInfo value;
            try
            {
                value = _protocol.ToSlnfInfo(args.Id, args.Data);
            }
            catch (ActiveProgramInfoVersionDoesNotSupportException)
            {
                return;
            }

            if (_values.TryGetValue(args.Side, out var old) && old == value)
            {
                return;
            }

            _values[args.Side] = value;
            SlnfInfoChanged?.Invoke(this, new SlnfChangedArgs(args.Side, value));
        }
    }

    /// <summary>
    /// FAPI over BLE: a serialized request is written to the FAPI data characteristic and the
    /// answer arrives as its notification. One request at a time per ear.
    /// </summary>
    internal class FapiServiceManager : IFapiServiceManager
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly ConcurrentDictionary<Side, SemaphoreSlim> _locks = new ConcurrentDictionary<Side, SemaphoreSlim>();
        private readonly ConcurrentDictionary<Side, IEnumerable<FapiContract>> _contracts = new ConcurrentDictionary<Side, IEnumerable<FapiContract>>();

        public event EventHandler<CrcArgs> TransactionCounterChanged;

        public FapiServiceManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
            foreach (var hearingAid in hearingSystem.HearingAidsInternal)
            {
                var side = hearingAid.Side;
                hearingAid.Device.Notified += (sender, notification) =>
                {
                    if (notification.Characteristic == TransactionCounter.Characteristic)
                    {
                        TransactionCounterChanged?.Invoke(this, new CrcArgs(side));
                    }
                };
                hearingAid.ConnectionStateChanged += (sender, state) =>
                {
                    if (state == ConnectionState.Disconnected)
                    {
                        _contracts.TryRemove(side, out _);
                    }
                };
            }
        }

        public async Task<IEnumerable<FapiContract>> GetFapiContractsAsync(Side side, CancellationToken cancellationToken)
        {
            if (_contracts.TryGetValue(side, out var contracts))
            {
                return contracts;
            }

            if (!_hearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
            {
                return Enumerable.Empty<FapiContract>();
            }

            var data = await _hearingSystem.GetHearingAidInternal(side).BleDevice.ReadAsync(FapiService.Service, FapiContracts.Characteristic, cancellationToken);
            var list = new List<FapiContract>();
            for (var i = 0; i + 2 < data.Length; i += 3)
            {
                list.Add(new FapiContract { Id = data[i], Version = new Version(data[i + 1], data[i + 2]) });
            }

            _contracts[side] = list;
            return list;
        }

        public async Task WriteFapiDataAsync(Side side, FapiRequest request, CancellationToken cancellationToken)
        {
            if (!_hearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
            {
                throw new DeviceDoesNotSupportOperationException();
            }

            var device = _hearingSystem.GetHearingAidInternal(side).BleDevice;
            var gate = _locks.GetOrAdd(side, _ => new SemaphoreSlim(1, 1));
            await gate.WaitAsync(cancellationToken);
            var answer = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            EventHandler<(Guid Characteristic, byte[] Data)> onNotified = (sender, notification) =>
            {
                if (notification.Characteristic == FapiData.Characteristic)
                {
                    answer.TrySetResult(notification.Data);
                }
            };
            device.Notified += onNotified;
            try
            {
                using (cancellationToken.Register(() => answer.TrySetCanceled()))
                {
                    await device.WriteAsync(FapiService.Service, FapiData.Characteristic, request.Serialize(), cancellationToken);
                    request.SetResponse(await answer.Task);
                }
            }
            finally
            {
                device.Notified -= onNotified;
                gate.Release();
            }
        }
    }

    /// <summary>
    /// Reads the hearing aid configuration through FAPI, once per configuration file checksum.
    /// </summary>
    internal class ConfigurationManager : IConfigurationManagerInternal
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly IFapiCommandProtocol _fapiCommandProtocol;
        private readonly ConcurrentDictionary<Side, Configuration> _configurations = new ConcurrentDictionary<Side, Configuration>();

        public ConfigurationManager(BleHearingSystem hearingSystem, IFapiCommandProtocol fapiCommandProtocol)
        {
            _hearingSystem = hearingSystem;
            _fapiCommandProtocol = fapiCommandProtocol;
        }

        public async Task<Configuration> ReadConfigurationAsync(Side side, CancellationToken cancellationToken)
        {
            var checkSum = 0;
            if (await _hearingSystem.ProtocolsManagerInternal.SupportsConfigFileProtocol(side))
            {
                var file = await _hearingSystem.GetHearingAidInternal(side).BleDevice.ReadAsync(HiService.Service, ConfigurationFile.Characteristic, cancellationToken);
                checkSum = file.Length >= 4 ? BitConverter.ToInt32(file, 0) : 0;
            }

            if (_configurations.TryGetValue(side, out var cached) && cached.Checksum == checkSum)
            {
                return cached;
            }

            if (!_hearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
            {
                throw new DeviceDoesNotSupportOperationException();
            }

            var configuration = await _fapiCommandProtocol.GetConfigurationAsync(_hearingSystem, side, checkSum, cancellationToken);
            _configurations[side] = configuration;
            ((BleHearingAid)_hearingSystem.GetHearingAidInternal(side)).Configuration = configuration;
            return configuration;
        }
    }

    /// <summary>
    /// Writes the wearer's activity to the hearing aids.
    /// </summary>
    internal class MotionManager : IBleMotionManager
    {
        private readonly BleHearingSystem _hearingSystem;

        public MotionManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
        }

        public async ValueTask<bool> SettingMotionInformationIsSupportedAsync(Side side, CancellationToken cancellationToken)
        {
            return await _hearingSystem.GetHearingAidInternal(side).BleDevice.HasCharacteristicAsync(HiService.Service, MotionInfo.Characteristic);
        }

        public async Task WriteMotionInfoAsync(MotionInformation motionInformation, CancellationToken cancellationToken, ReceiverSide receiverSide)
        {
            IEnumerable<Side> sides;
            switch (receiverSide)
            {
                case ReceiverSide.Left:
                    sides = new[] { Side.Left };
                    break;
                case ReceiverSide.Right:
                    sides = new[] { Side.Right };
                    break;
                case ReceiverSide.Both:
                    sides = _hearingSystem.Sides;
                    break;
                default:
                    throw new InvalidReceiverSideException(receiverSide);
            }

            await Task.WhenAll(sides.Select(side =>
            {
                Log.Message($"Writing motion information {motionInformation}.", _hearingSystem.ToString(side), Ble);
                return _hearingSystem.GetHearingAidInternal(side).BleDevice
                    .WriteAsync(HiService.Service, MotionInfo.Characteristic, new[] { (byte)motionInformation }, cancellationToken);
            }));
        }
    }

    /// <summary>
    /// Firmware version from the standard device information service.
    /// </summary>
    internal class FirmwareVersionManager : IBleFirmwareVersionManager
    {
        private readonly BleHearingSystem _hearingSystem;

        public FirmwareVersionManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
        }

        public async Task<Version> GetFirmwareVersionAsync(Side side, CancellationToken cancellationToken)
        {
            var data = await _hearingSystem.GetHearingAidInternal(side).BleDevice
                .ReadAsync(DeviceInformationService.Service, DeviceInformationService.FirmwareRevision, cancellationToken);
            return Version.Parse(Encoding.UTF8.GetString(data).Trim('\0', ' '));
        }
    }

    /// <summary>
    /// Rule-set version, read through FAPI.
    /// </summary>
    internal class RuleSetVersionManager : IBleRuleSetVersionManager
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly IFapiCommandProtocol _fapiCommandProtocol;

        public RuleSetVersionManager(BleHearingSystem hearingSystem, IFapiCommandProtocol fapiCommandProtocol)
        {
            _hearingSystem = hearingSystem;
            _fapiCommandProtocol = fapiCommandProtocol;
        }

        public Task<Version> GetRuleSetVersionAsync(Side side, CancellationToken cancellationToken)
        {
            return _fapiCommandProtocol.ReadRuleSetVersionAsync(_hearingSystem, side, cancellationToken);
        }
    }

    /// <summary>
    /// The programming service: frames written to its data characteristic, answers delivered to
    /// the handler given at start.
    /// </summary>
    internal class ProgrammingServiceManager : IBleProgrammingServiceManager
    {
        private readonly BleHearingSystem _hearingSystem;
        private readonly ConcurrentDictionary<Side, bool> _active = new ConcurrentDictionary<Side, bool>();
        private readonly ConcurrentDictionary<(Side, EventHandler<CharacteristicEventArgs>), EventHandler<(Guid Characteristic, byte[] Data)>> _subscriptions =
            new ConcurrentDictionary<(Side, EventHandler<CharacteristicEventArgs>), EventHandler<(Guid Characteristic, byte[] Data)>>();

        public ProgrammingServiceManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
            foreach (var hearingAid in hearingSystem.HearingAidsInternal)
            {
                var side = hearingAid.Side;
                hearingAid.ConnectionStateChanged += (sender, state) =>
                {
                    if (state == ConnectionState.Disconnected)
                    {
                        _active[side] = false;
                    }
                };
            }
        }

        public bool IsProgrammingServiceActive(Side side)
        {
            return _active.TryGetValue(side, out var active) && active;
        }

        public Task<bool> StartProgrammingServiceAsync(Side side, EventHandler<CharacteristicEventArgs> responseReceived, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var hearingAid = _hearingSystem.GetHearingAidInternal(side);
            if (hearingAid.ConnectionState != ConnectionState.Connected)
            {
                throw new NotConnectedException($"{_hearingSystem.ToString(side)} is not connected.");
            }

            if (!_hearingSystem.ProtocolsManagerInternal.SupportsProgrammingService(side))
            {
                throw new ProgrammingNotSupportedException($"{_hearingSystem.ToString(side)} has no programming service.");
            }

            EventHandler<(Guid Characteristic, byte[] Data)> onNotified = (sender, notification) =>
            {
                if (notification.Characteristic == ProgrammingData.Characteristic)
                {
                    responseReceived?.Invoke(this, new CharacteristicEventArgs(side, notification.Characteristic, notification.Data));
                }
            };
            if (_subscriptions.TryAdd((side, responseReceived), onNotified))
            {
                hearingAid.BleDevice.Notified += onNotified;
            }

            _active[side] = true;
            return Task.FromResult(true);
        }

        public Task StopProgrammingServiceAsync(Side side, EventHandler<CharacteristicEventArgs> responseReceived)
        {
            if (_subscriptions.TryRemove((side, responseReceived), out var onNotified))
            {
                _hearingSystem.GetHearingAidInternal(side).BleDevice.Notified -= onNotified;
            }

            _active[side] = false;
            return Task.CompletedTask;
        }

        public Task WriteProgrammingDataAsync(Side side, byte[] data, CancellationToken cancellationToken)
        {
            if (!IsProgrammingServiceActive(side))
            {
                throw new BleWrapperException($"Programming service of {_hearingSystem.ToString(side)} is not started.");
            }

            return _hearingSystem.GetHearingAidInternal(side).BleDevice.WriteAsync(ProgrammingService.Service, ProgrammingData.Characteristic, data, cancellationToken);
        }
    }

    /// <summary>
    /// Battery level from the standard battery service, with its notifications.
    /// </summary>
    internal class BatteryManager : IBleBatteryManager
    {
        private readonly BleHearingSystem _hearingSystem;

        public event EventHandler<BatteryLevelChangedArgs> BatteryLevelChanged;

        public BatteryManager(BleHearingSystem hearingSystem)
        {
            _hearingSystem = hearingSystem;
            foreach (var hearingAid in hearingSystem.HearingAidsInternal)
            {
                var side = hearingAid.Side;
                hearingAid.Device.Notified += (sender, notification) =>
                {
                    if (notification.Characteristic == BatteryService.BatteryLevel && notification.Data?.Length > 0)
                    {
                        BatteryLevelChanged?.Invoke(this, new BatteryLevelChangedArgs(side, notification.Data[0]));
                    }
                };
            }
        }

        public async Task<BatteryLevel> GetBatteryLevelAsync(Side side, CancellationToken cancellationToken = default)
        {
            var data = await _hearingSystem.GetHearingAidInternal(side).BleDevice.ReadAsync(BatteryService.Service, BatteryService.BatteryLevel, cancellationToken);
            return new BatteryLevel(data[0]);
        }
    }
}
