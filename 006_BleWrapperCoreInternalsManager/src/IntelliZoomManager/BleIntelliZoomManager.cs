/*
 * Tracks the IntelliZoom position of each hearing aid in a per-side cache and writes new positions
 * to the devices. Reads go through InitializeAsync, which fills an empty cache from the active
 * program info characteristic. Writes use the advanced control protocol or FAPI and update the
 * cache only on success. Active program info notifications decode the new position and raise
 * IntelliZoomChanged when it differs. A disconnect resets that side's cache so the next read loads
 * it again.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Extensions;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Models;

using static Foundation.Core.BusinessLayer.DataStructures.Configuration.Side;
using Configuration = Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace BleWrapper.Core.Internals.Manager.IntelliZoomManager
{
    internal class BleIntelliZoomManager : IBleIntelliZoomManager
    {
        public event EventHandler<IntelliZoomChangedArgs> IntelliZoomChanged;

        private IBleHearingSystemInternal HearingSystem { get; }

        private readonly IAdvancedCommandProtocol _advancedCommandProtocol;
        private readonly IFapiCommandProtocol _fapiCommandProtocol;
        private readonly IActiveProgramInfoProtocol _activeProgramInfoProtocol;

        /// <summary>
        /// NotSupported doubles as the not-yet-read marker: InitializeAsync reloads any side whose
        /// cache holds it, so a device that really reports NotSupported is read again on each
        /// GetIntelliZoomPositionAsync call.
        /// </summary>
        private IntelliZoomPosition _leftIntelliZoom = IntelliZoomPosition.NotSupported;
        private IntelliZoomPosition _rightIntelliZoom = IntelliZoomPosition.NotSupported;

        internal BleIntelliZoomManager(IBleHearingSystemInternal hearingSystem, IActiveProgramInfoProtocol activeProgramInfoProtocol = null, IAdvancedCommandProtocol advancedCommandProtocol = null, IFapiCommandProtocol fapiCommandProtocol = null)
        {
            // A null argument falls back to the instance resolved from BasicLocator, and the three
            // protocols are resolved independently of each other.
            _advancedCommandProtocol = advancedCommandProtocol ?? BasicLocator.CurrentBasic.Resolve<IAdvancedCommandProtocol>();
            _fapiCommandProtocol = fapiCommandProtocol ?? BasicLocator.CurrentBasic.Resolve<IFapiCommandProtocol>();
            _activeProgramInfoProtocol = activeProgramInfoProtocol ?? BasicLocator.CurrentBasic.Resolve<IActiveProgramInfoProtocol>();

            HearingSystem = hearingSystem;

            // Connection handlers are attached only for the sides the hearing system has when the
            // manager is built.
            HearingSystem.ActiveProgramInfoManager.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;

            if (HearingSystem.HasLeft())
            {
                HearingSystem.Left.ConnectionStateChanged += OnConnectionStateChangedLeft;
            }

            if (HearingSystem.HasRight())
            {
                HearingSystem.Right.ConnectionStateChanged += OnConnectionStateChangedRight;
            }
        }

        public async ValueTask<bool> IsIntelliZoomFeatureSupportedAsync(Configuration.Side side, CancellationToken cancellationToken)
        {
            if (side == Configuration.Side.Unknown)
                throw new InvalidSideException(side);

            var configuration = await HearingSystem.ConfigurationManagerInternal.ReadConfigurationAsync(side, cancellationToken);

            // The feature counts as supported when the configuration reports either IntelliZoom or
            // IntelliLook; this method keeps no cache of its own, so each call reads the
            // configuration again.
            var result = configuration.IntelliZoomAvailable || configuration.IntelliLookAvailable;
            Log.Message($"IntelliZoom feature {(result ? "" : "not")} supported.", HearingSystem.ToString(side), LogChannels.Ble);
            return result;
        }

        public async ValueTask<IntelliZoomPosition> GetIntelliZoomPositionAsync(Configuration.Side side, CancellationToken cancellationToken)
        {
            if (side == Configuration.Side.Unknown)
                throw new InvalidSideException(side);

            // Only the first call for a side, or the first after a disconnect, goes to the device;
            // later calls answer from the cache.
            await InitializeAsync(cancellationToken, side);
            return GetIntelliZoomState(side);
        }

        public async Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, CancellationToken cancellationToken, ReceiverSide receiverSide)
        {
            switch (receiverSide)
            {
                case ReceiverSide.Left:
                    return await WriteIntelliZoomAsync(Left, intelliZoomPosition, cancellationToken);
                case ReceiverSide.Right:
                    return await WriteIntelliZoomAsync(Right, intelliZoomPosition, cancellationToken);
                case ReceiverSide.Both:
                    // Both writes to every entry in HearingSystem.HearingAids, so a system with
                    // one aid writes only that side.
                    return await WriteIntelliZoomAsync(intelliZoomPosition, cancellationToken);
                default:
                    throw new InvalidReceiverSideException(receiverSide);
            }
        }

        public async Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, CancellationToken cancellationToken)
        {
            // Sides are written concurrently. A DeviceDoesNotSupportOperationException from any
            // side makes WhenAll throw, while other failures come back as false. The result is
            // true only when every side returns true, and also true when the list is empty.
            var tasks = HearingSystem.HearingAids.Select(hearingAid => WriteIntelliZoomAsync(hearingAid.Side, intelliZoomPosition, cancellationToken))
                .ToList();
            await Task.WhenAll(tasks);
            return tasks.All(x => x.Result);
        }

        private async Task<bool> WriteIntelliZoomAsync(Configuration.Side side, IntelliZoomPosition intelliZoomPosition, CancellationToken cancellationToken)
        {
            try
            {
                // The check uses only the cache, so no command is sent when it already matches.
                // For example, writing NotSupported to a never-read side returns true without
                // touching the device, since the cache starts at NotSupported.
                if (GetIntelliZoomState(side) == intelliZoomPosition)
                {
                    Log.Message($"IntelliZoom is already set to {intelliZoomPosition}.", HearingSystem.ToString(side), LogChannels.Ble);
                    return true;
                }

                Log.Message($"Write IntelliZoom to {intelliZoomPosition}.", HearingSystem.ToString(side), LogChannels.Ble);

                bool success;
                // The advanced control protocol is preferred whenever it is supported; FAPI is
                // only the fallback, and a device with neither throws.
                if (await HearingSystem.ProtocolsManagerInternal.SupportsAdvancedControlProtocol(side))
                {
                    success = await _advancedCommandProtocol.WriteIntelliZoomAsync(intelliZoomPosition, HearingSystem, side, cancellationToken);
                }
                else if (HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
                {
                    success = await _fapiCommandProtocol.WriteIntelliZoomAsync(intelliZoomPosition, HearingSystem, side, cancellationToken);
                }
                else
                {
                    throw new DeviceDoesNotSupportOperationException();
                }

                if (success)
                {
                    // notify is false, so a successful write updates the cache without raising
                    // IntelliZoomChanged; the event comes only from active program info
                    // notifications.
                    SetIntelliZoomState(side, intelliZoomPosition, false);
                }

                return success;
            }
            catch (DeviceDoesNotSupportOperationException)
            {
                // This exception is passed on to the caller, while every other failure is logged
                // and turned into false.
                throw;
            }
            catch (Exception e)
            {
                Log.Exception(e, null, LogChannels.Ble, HearingSystem.ToString(side));
                return false;
            }
        }

        private void OnActiveProgramInfoChanged(object sender, CharacteristicEventArgs args)
        {
            var side = args.Side;
            try
            {
                var oldIntelliZoomPosition = GetIntelliZoomState(side);
                // The decoded value may be NotSupported, which is stored without a log line or
                // event and makes the next read initialize again.
                var intelliZoomPosition = _activeProgramInfoProtocol.ToIntelliZoomState(args.Id, args.Data);

                if (oldIntelliZoomPosition != intelliZoomPosition)
                {
                    Log.Message($"IntelliZoomPosition changed from {oldIntelliZoomPosition} to {intelliZoomPosition}.", HearingSystem.ToString(side), LogChannels.Ble);
                    SetIntelliZoomState(side, intelliZoomPosition, true);
                }
            }
            catch (Exception e)
            {
                // Errors are logged here rather than thrown, so they don't reach the code raising
                // ActiveProgramInfoChanged.
                Log.Exception(e, null, LogChannels.Ble, HearingSystem.ToString(side));
            }
        }

        internal IntelliZoomPosition GetIntelliZoomState(Configuration.Side side)
        {
            // Any side other than Left, Unknown included, reads the right cache.
            return side == Left ? _leftIntelliZoom : _rightIntelliZoom;
        }

        internal void SetIntelliZoomState(Configuration.Side side, IntelliZoomPosition value, bool notify)
        {
            // A side that is neither Left nor Right changes no field, but the log and event below
            // still run.
            switch (side)
            {
                case Left:
                    _leftIntelliZoom = value;
                    break;
                case Right:
                    _rightIntelliZoom = value;
                    break;
            }

            // Storing NotSupported is silent: no log line and no event, even when notify is true.
            if (value == IntelliZoomPosition.NotSupported)
                return;

            Log.Message($"{side} Intelli zoom is set to {value}.", HearingSystem.ToString(side), LogChannels.Ble);

            if (!notify)
                return;

            IntelliZoomChanged?.Invoke(this, new IntelliZoomChangedArgs(side, value));
        }

        private async Task InitializeAsync(CancellationToken cancellationToken, Configuration.Side side)
        {
            if (GetIntelliZoomState(side) != IntelliZoomPosition.NotSupported)
                return;
            // The manager passes itself to ActiveProgramInfoManager.InitializeAsync; a false
            // result throws BleWrapperException and leaves the cache at NotSupported.
            if (!await HearingSystem.ActiveProgramInfoManager.InitializeAsync(this, side, cancellationToken))
                throw new BleWrapperException("Cannot initialize values.");

            var characteristic = HearingSystem.ActiveProgramInfoManager.GetActiveProgramInfo(side);
            // The value is stored with notify false, so loading the cache never raises
            // IntelliZoomChanged.
            SetIntelliZoomState(side, _activeProgramInfoProtocol.ToIntelliZoomState(characteristic.Id, characteristic.Data), false);
        }

        private void OnConnectionStateChangedRight(object sender, ConnectionState e)
        {
            OnConnectionStateChanged(Right, e);
        }

        private void OnConnectionStateChangedLeft(object sender, ConnectionState e)
        {
            OnConnectionStateChanged(Left, e);
        }

        private void OnConnectionStateChanged(Configuration.Side side, ConnectionState state)
        {
            // Only Disconnected matters; resetting to NotSupported makes the next
            // GetIntelliZoomPositionAsync reload from the device after a reconnect.
            if (state != ConnectionState.Disconnected)
                return;
            SetIntelliZoomState(side, IntelliZoomPosition.NotSupported, false);
        }
    }
}
