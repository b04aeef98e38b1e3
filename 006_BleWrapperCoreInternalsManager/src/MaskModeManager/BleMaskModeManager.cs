/*
 * Caches each hearing aid's mask mode and answers whether mask mode and channel gain modification
 * are supported. Those answers are based on FAPI support and the FAPI service contracts a side
 * reports. Reads go through InitializeAsync, which loads an Unknown cache from the active program
 * info characteristic. Writes go only over FAPI and update the cache on success. Active program
 * info notifications update the cache and raise MaskModeChanged on change, while transaction
 * counter, program and non-Off SLNF changes force the cached state to Off. A disconnect resets the
 * side to Unknown so the next read loads it again.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FapiProtocol.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Extensions;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Manager.ConfigurationManager;
using BleWrapper.Core.Models;

namespace BleWrapper.Core.Internals.Manager.MaskModeManager
{
    internal class BleMaskModeManager : IBleMaskModeManager
    {
        /// <summary>
        /// Contract ids compared with the Id of each FAPI contract a side reports.
        /// </summary>
        private const int BabyBoomerServiceId = 50;
        private const int TinnitusTherapyServiceId = 33;

        public event EventHandler<MaskModeChangedArgs> MaskModeChanged;

        private IBleHearingSystemInternal HearingSystem { get; }

        private readonly IFapiCommandProtocol _fapiCommandProtocol;
        private readonly IActiveProgramInfoProtocol _activeProgramInfoProtocol;

        /// <summary>
        /// Unknown marks a side as not yet read; InitializeAsync loads only from that state, and a
        /// disconnect returns the side to it.
        /// </summary>
        private MaskMode _leftMaskEnable = MaskMode.Unknown;
        private MaskMode _rightMaskEnable = MaskMode.Unknown;

        public BleMaskModeManager(IBleHearingSystemInternal hearingSystem, IActiveProgramInfoProtocol activeProgramInfoProtocol = null, IFapiCommandProtocol fapiCommandProtocol = null)
        {
            _activeProgramInfoProtocol = activeProgramInfoProtocol ?? BasicLocator.CurrentBasic.Resolve<IActiveProgramInfoProtocol>();
            _fapiCommandProtocol = fapiCommandProtocol ?? BasicLocator.CurrentBasic.Resolve<IFapiCommandProtocol>();

            HearingSystem = hearingSystem;

            // Each handler takes the side from its event arguments, so one subscription covers
            // both hearing aids.
            HearingSystem.ActiveProgramInfoManager.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;
            HearingSystem.DeviceStateManager.ConnectionStatusChanged += OnConnectionStatusChanged;
            HearingSystem.FapiServiceManager.TransactionCounterChanged += OnTransactionCounterChanged;
            HearingSystem.ProgramManager.ProgramChanged += OnProgramChanged;
            HearingSystem.SlnfManager.SlnfInfoChanged += OnSlnfInfoChanged;
        }

        public async Task<bool> IsChannelGainModificationSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);
            // Without FAPI the answer is false before any contracts are requested.
            if (!HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
            {
                Log.Message("Does not support FAPI protocol, so does not support channel gain modification.",
                    HearingSystem.ToString(side), LogChannels.Ble);
                return false;
            }
            
            // True only when no contract carries
            // TinnitusTherapyServiceId; an empty contract list also gives true.
            var isTinnitusTherapyServiceMissing = (await HearingSystem.FapiServiceManager
                    .GetFapiContractsAsync(side, cancellationToken))
                    .ToArray()
                    .All(c => c.Id != TinnitusTherapyServiceId);

            if (isTinnitusTherapyServiceMissing)
            {
                Log.Message("Does not have Tinnitus Therapy Service. So does not support channel gain modification.",
                    HearingSystem.ToString(side), LogChannels.Ble);
                return false;
            }

            Log.Message("Supports channel gain modification.", HearingSystem.ToString(side), LogChannels.Ble);
            return true;
        }

        public async Task<bool> IsMaskModeFeatureSupportedAsync(Side side, CancellationToken cancellationToken)
        {
            return await IsMaskModeFeatureSupportedAsync(side, ProgramId.Default, cancellationToken);
        }

        public async Task<bool> IsMaskModeFeatureSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);
            if (!HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
            {
                Log.Message("Does not support FAPI protocol. So does not support Mask Mode.",
                    HearingSystem.ToString(side), LogChannels.Ble);
                return false;
            }

            // The contracts are materialized once, so both checks below look at the same array.
            var fapiContracts = (await HearingSystem.FapiServiceManager
                .GetFapiContractsAsync(side, cancellationToken)).ToArray();

            var isBabyBoomerServiceMissing = fapiContracts.All(c => c.Id != BabyBoomerServiceId);
            if (isBabyBoomerServiceMissing)
            {
                Log.Message("Does not have Baby Boomer Service. So does not support Mask Mode.",
                    HearingSystem.ToString(side), LogChannels.Ble);
                return false;
            }

            // A side fails if any Baby Boomer contract has a major version below 3. For example,
            // contracts 50 v2.1 and 50 v3.0 together give false, while a single 50 v3.0 passes on
            // to the FAPI check.
            var isVersionLowerThan3 = fapiContracts.Any(c => (c.Id == BabyBoomerServiceId && c.Version.Major < 3));
            if (isVersionLowerThan3)
            {
                Log.Message("Does not have Baby Boomer Service v 3.0 or higher. So does not support Mask Mode.",
                    HearingSystem.ToString(side), LogChannels.Ble);
                return false;
            }

            // Only after the service and version checks does the FAPI protocol decide for the
            // given program.
            return await _fapiCommandProtocol.IsMaskModeSupportedAsync(HearingSystem, side, programId, cancellationToken);
        }

        public async ValueTask<bool> IsGettingMaskModeStateSupported(Side side, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);

            try
            {
                // InitializeAsync is used as a probe: if the cache already holds a state it
                // returns at once, and the answer is true without any device access.
                await InitializeAsync(cancellationToken, side);
                return true;
            }
            catch (ActiveProgramInfoVersionDoesNotSupportException)
            {
                // A program info version that cannot carry mask mode gives false without logging;
                // any other failure is logged first.
                return false;
            }
            catch (Exception e)
            {
                Log.Exception(e, null, LogChannels.Ble, HearingSystem.ToString(side));
                return false;
            }
        }

        public async ValueTask<MaskMode> GetMaskModeStateAsync(Side side, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);

            // Only an Unknown cache triggers a device read; otherwise the cached state is
            // returned.
            await InitializeAsync(cancellationToken, side);
            return GetMaskModeState(side);
        }

        public async Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, CancellationToken cancellationToken,
            ReceiverSide receiverSide)
        {
            switch (receiverSide)
            {
                case ReceiverSide.Left:
                    return await WriteMaskModeStateAsync(Side.Left, maskMode, cancellationToken);
                case ReceiverSide.Right:
                    return await WriteMaskModeStateAsync(Side.Right, maskMode, cancellationToken);
                case ReceiverSide.Both:
                    // Both writes every entry in HearingSystem.HearingAids concurrently rather
                    // than exactly Left and Right.
                    return await WriteMaskModeStateAsync(maskMode, cancellationToken);
                default:
                    throw new InvalidReceiverSideException(receiverSide);
            }
        }

        public async Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, CancellationToken cancellationToken)
        {
            // A DeviceDoesNotSupportOperationException from any side surfaces through WhenAll, and
            // other failures are false. An empty list of hearing aids yields true.
            var tasks = HearingSystem.HearingAids.Select(hearingAid => WriteMaskModeStateAsync(hearingAid.Side, maskMode, cancellationToken))
                .ToList();
            await Task.WhenAll(tasks);
            return tasks.All(x => x.Result);
        }

        private async Task<bool> WriteMaskModeStateAsync(Side side, MaskMode maskMode, CancellationToken cancellationToken)
        {
            try
            {
                // The shortcut needs both a matching cache and feature support for the default
                // program, and the support check runs only when the cache matches. If support is
                // missing, the write is attempted anyway. For example, a non-FAPI side with a
                // matching cache falls through and throws DeviceDoesNotSupportOperationException
                // below.
                if (GetMaskModeState(side) == maskMode && (await IsMaskModeFeatureSupportedAsync(side, cancellationToken)))
                {
                    Log.Message($"Mask Mode state is already set to {maskMode}.", HearingSystem.ToString(side), LogChannels.Ble);
                    return true;
                }

                Log.Message($"Writing Mask Mode state to {maskMode}.", HearingSystem.ToString(side), LogChannels.Ble);

                var success = false;
                if (HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
                {
                    success = await _fapiCommandProtocol.WriteMaskModeStateAsync(maskMode, HearingSystem, side, cancellationToken);
                }
                else
                {
                    throw new DeviceDoesNotSupportOperationException();
                }

                if (success)
                {
                    // notify is false, so a successful write updates the cache without raising
                    // MaskModeChanged. A later notification carrying the same value raises nothing
                    // either, because it matches the cache.
                    SetMaskModeState(side, maskMode, false);
                }

                return success;
            }
            catch (DeviceDoesNotSupportOperationException)
            {
                // Only the unsupported-device exception reaches the caller; everything else is
                // logged and reported as false.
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
                var oldMaskState = GetMaskModeState(side);
                // Decoding can throw ActiveProgramInfoVersionDoesNotSupportException, which is
                // dropped silently below; other errors are logged, so none escape to the event
                // raiser.
                var newMaskState = _activeProgramInfoProtocol.ToMaskModeState(args.Id, args.Data);

                if (oldMaskState != newMaskState)
                {
                    Log.Message($"Mask mode changed from {oldMaskState} to {newMaskState}.", HearingSystem.ToString(side), LogChannels.Ble);
                    SetMaskModeState(side, newMaskState, true);
                }
            }
            catch (ActiveProgramInfoVersionDoesNotSupportException)
            {
            }
            catch (Exception e)
            {
                Log.Exception(e, null, LogChannels.Ble, HearingSystem.ToString(side));
            }
        }

        internal MaskMode GetMaskModeState(Side side)
        {
            // Any side other than Left reads the right cache.
            return side == Side.Left ? _leftMaskEnable : _rightMaskEnable;
        }

        internal void SetMaskModeState(Side side, MaskMode value, bool notify)
        {
            // Sides other than Left and Right match no case and leave both fields unchanged.
            switch (side)
            {
                case Side.Left:
                    _leftMaskEnable = value;
                    break;
                case Side.Right:
                    _rightMaskEnable = value;
                    break;
            }

            // Storing Unknown logs nothing and raises no event, even with notify true.
            if (value == MaskMode.Unknown)
                return;

            Log.Message($"{side} Mask Mode State is set to {value}.", HearingSystem.ToString(side), LogChannels.Ble);

            if (!notify)
                return;

            MaskModeChanged?.Invoke(this, new MaskModeChangedArgs(side, value));
        }

        private async Task InitializeAsync(CancellationToken cancellationToken, Side side)
        {
            if (GetMaskModeState(side) != MaskMode.Unknown)
                return;
            // A false result throws BleWrapperException and leaves the cache Unknown, which
            // IsGettingMaskModeStateSupported turns into false.
            if (!await HearingSystem.ActiveProgramInfoManager.InitializeAsync(this, side, cancellationToken))
                throw new BleWrapperException("Cannot initialize values.");

            var characteristic = HearingSystem.ActiveProgramInfoManager.GetActiveProgramInfo(side);
            // The state is loaded with notify false, so the first read raises no MaskModeChanged.
            SetMaskModeState(side, _activeProgramInfoProtocol.ToMaskModeState(characteristic.Id, characteristic.Data), false);
        }

        private void OnConnectionStatusChanged(object sender, ConnectionStatusChangeArgs e)
        {
            if (e.ConnectionState != ConnectionState.Disconnected)
                return;
            // Resetting to Unknown makes the next read go back to the device after reconnecting.
            SetMaskModeState(e.Side, MaskMode.Unknown, false);
        }

        /// <summary>
        /// A transaction counter change, a program change or any SLNF info other than Off forces
        /// Off. Off raises an event only when the cached state was something else, including
        /// Unknown.
        /// </summary>
        private void OnTransactionCounterChanged(object sender, CrcArgs e)
        {
            // Because the forced Off is not Unknown, a later GetMaskModeStateAsync returns Off
            // from the cache without reading the active program info; only a notification or a
            // disconnect replaces it.
            if (GetMaskModeState(e.Side) == MaskMode.Off) return;
            SetMaskModeState(e.Side, MaskMode.Off, true);
        }

        private void OnSlnfInfoChanged(object sender, SlnfChangedArgs e)
        {
            if (e.Value == SlnfInfo.Off) return;
            if (GetMaskModeState(e.Side) == MaskMode.Off) return;
            SetMaskModeState(e.Side, MaskMode.Off, true);
        }

        private void OnProgramChanged(object sender, ProgramInfoChangedArgs e)
        {
            if (GetMaskModeState(e.Side) == MaskMode.Off) return;
            SetMaskModeState(e.Side, MaskMode.Off, true);
        }
    }
}
