/*
 * Reads, writes and caches the Baby Boomer mode for each side of a hearing system. Support is
 * checked through three gates in order: the side must support the FAPI protocol, must list the
 * service contract with id 50, and must pass the command protocol's check for the program. The
 * state is cached in two fields and filled lazily from active program info, in the same way as the
 * audio shoe state. Writes go through the FAPI command protocol and update the cache silently when
 * they succeed. Program changes, transaction counter changes and SLNF being switched on force the
 * mode to Off with a notification. A disconnect resets the side to Unknown.
 */
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Models;
using static Foundation.Core.BusinessLayer.Logger.LogChannels;
using FapiProtocol.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures;

namespace BleWrapper.Core.Internals.Manager.BabyBoomerManager
{
    internal class BleBabyBoomerManager : IBleBabyBoomerManager
    {
        private readonly IFapiCommandProtocol _fapiCommandProtocol;
        /// <summary>
        /// This is the FAPI contract id whose presence marks the Baby Boomer service on a side.
        /// </summary>
        private const int BabyBoomerServiceId = 50;
        private readonly IActiveProgramInfoProtocol _activeProgramInfoProtocol;
        public event EventHandler<BabyBoomerStateChangedArgs> BabyBoomerChanged;
        private IBleHearingSystemInternal HearingSystem { get; }
        private BabyBoomer _leftBabyBoomerMode = BabyBoomer.Unknown;
        private BabyBoomer _rightBabyBoomerMode = BabyBoomer.Unknown;

        /// <summary>
        /// The constructor subscribes to program info, connection, transaction counter, program and
        /// SLNF events. Protocols not passed in are resolved from the locator.
        /// </summary>
        internal BleBabyBoomerManager(IBleHearingSystemInternal hearingSystem, IActiveProgramInfoProtocol activeProgramInfoProtocol = null, IFapiCommandProtocol fapiCommandProtocol = null)
        {
            HearingSystem = hearingSystem;

            // Active Program Info
            HearingSystem.ActiveProgramInfoManager.ActiveProgramInfoChanged += OnActiveProgramInfoChanged;


            // Connection state
            if (HearingSystem.HasLeft())
            {
                HearingSystem.Left.ConnectionStateChanged += OnConnectionStateChangedLeft;
            }

            if (HearingSystem.HasRight())
            {
                HearingSystem.Right.ConnectionStateChanged += OnConnectionStateChangedRight;
            }

            // Transaction Counter
            HearingSystem.FapiServiceManager.TransactionCounterChanged += OnTransactionCounterChanged;


            // Protocol
            _fapiCommandProtocol = fapiCommandProtocol ?? BasicLocator.CurrentBasic.Resolve<IFapiCommandProtocol>();
            _activeProgramInfoProtocol = activeProgramInfoProtocol ?? BasicLocator.CurrentBasic.Resolve<IActiveProgramInfoProtocol>();

            // Program change
            HearingSystem.ProgramManager.ProgramChanged += OnProgramChanged;

            // SLNF
            HearingSystem.SlnfManager.SlnfInfoChanged += OnSlnfInfoChanged;
        }


        /// <summary>
        /// This overload fetches the side's current program id first, then applies the same checks
        /// as the explicit overload.
        /// </summary>
        public async Task<bool> IsBabyBoomerFeatureSupportedAsync(Side side, CancellationToken cancellationToken)
        {
            var programId = await HearingSystem.ProgramManager.GetCurrentProgramIdAsync(side, cancellationToken);
            return await IsBabyBoomerFeatureSupportedAsync(side, programId, cancellationToken);
        }

        public async Task<bool> IsBabyBoomerFeatureSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);

            if (!(HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side)))
            {
                Log.Message("Does not support FAPI protocol.", HearingSystem.ToString(side), Ble);

                return false;
            }
            // All returns true on an empty list, so a side with no contracts at all counts as
            // lacking the service.
            if ((await HearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken)).All(c => c.Id != BabyBoomerServiceId))
            {
                Log.Message("Does not have Baby Boomer Service.", HearingSystem.ToString(side), Ble);

                return false;
            }
            return await _fapiCommandProtocol.IsBabyBoomerSupportedAsync(programId, HearingSystem, side, cancellationToken);
        }

        /// <summary>
        /// Support is tested by attempting initialization. Once a side holds a cached value other
        /// than Unknown, this returns true without touching the device. A version that is not
        /// supported gives false quietly, while any other failure is logged and also gives false.
        /// </summary>
        public async ValueTask<bool> IsGettingBabyBoomerStateSupported(Side side, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);

            try
            {
                await InitializeAsync(cancellationToken, side);

                return true;
            }
            catch (ActiveProgramInfoVersionDoesNotSupportException)
            {
                return false;
            }
            catch (Exception e)
            {
                Log.Exception(e, null, Ble, HearingSystem.ToString(side));

                return false;
            }
        }

        public async ValueTask<BabyBoomer> GetBabyBoomerStateAsync(Side side, CancellationToken cancellationToken)
        {
            if (side == Side.Unknown)
                throw new InvalidSideException(side);

            await InitializeAsync(cancellationToken, side);

            return GetBabyBoomerState(side);
        }

        /// <summary>
        /// Both delegates to the overload that writes every hearing aid. Any other ReceiverSide
        /// value throws.
        /// </summary>
        public async Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, CancellationToken cancellationToken, ReceiverSide receiverSide)
        {
            switch (receiverSide)
            {
                case ReceiverSide.Left:
                    return await WriteBabyBoomerStateAsync(babyBoomer, Side.Left, cancellationToken);
                case ReceiverSide.Right:
                    return await WriteBabyBoomerStateAsync(babyBoomer, Side.Right, cancellationToken);
                case ReceiverSide.Both:
                    return await WriteBabyBoomerStateAsync(babyBoomer, cancellationToken);
                default:
                    throw new InvalidReceiverSideException(receiverSide);
            }
        }

        /// <summary>
        /// One write runs per hearing aid, all concurrently. The result is true only if every write
        /// returned true, and an empty hearing aid list yields true. If a side throws
        /// DeviceDoesNotSupportOperationException, Task.WhenAll rethrows it to the caller.
        /// </summary>
        public async Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, CancellationToken cancellationToken)
        {
            var tasks = HearingSystem.HearingAids.Select(hearingAid =>
                    WriteBabyBoomerStateAsync(babyBoomer, hearingAid.Side, cancellationToken)).ToList();

            await Task.WhenAll(tasks);

            // Reading Result does not block here, because WhenAll has already completed every
            // task.
            return tasks.All(x => x.Result);
        }

        private async Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, Side side, CancellationToken cancellationToken)
        {
            try
            {
                // If the cache already matches the requested value, no command is sent. A
                // requested Unknown against an Unknown cache also returns true here.
                if (GetBabyBoomerState(side) == babyBoomer)
                {
                    Log.Message($"Baby Boomer state is already set to {babyBoomer}.", HearingSystem.ToString(side), Ble);
                    return true;
                }

                Log.Message($"Writing Baby Boomer state to {babyBoomer}.", HearingSystem.ToString(side), Ble);
                bool success;
                // A side without FAPI support throws. The first catch rethrows that exception, so
                // the caller sees it instead of false.
                if (HearingSystem.ProtocolsManagerInternal.SupportsFapiProtocol(side))
                {
                    success = await _fapiCommandProtocol.WriteBabyBoomerStateAsync(babyBoomer, HearingSystem, side, cancellationToken);
                }
                else
                {
                    throw new DeviceDoesNotSupportOperationException();
                }

                if (success)
                {
                    // A successful write updates the cache with notify false, so BabyBoomerChanged
                    // is not raised for the app's own writes.
                    SetBabyBoomerState(side, babyBoomer, false);
                }

                return success;
            }

            catch (DeviceDoesNotSupportOperationException)
            {
                throw;
            }

            catch (Exception ex)
            {
                // Every other failure, including a cancellation, is logged and reported as false.
                Log.Exception(ex, null, Ble, HearingSystem.ToString(side));

                return false;
            }
        }

        /// <param name="sender">Event sender</param>
        /// <param name="args">Event args</param>
        private void OnActiveProgramInfoChanged(object sender, CharacteristicEventArgs args)
        {
            var side = args.Side;

            // ActiveProgramInfoVersionDoesNotSupportException is swallowed without logging. Other
            // exceptions are logged, and in both cases the cache is left unchanged.
            try
            {
                var old = GetBabyBoomerState(side);
                var modern = _activeProgramInfoProtocol.ToBabyBoomerState(args.Id, args.Data);

                // While the cache is Unknown, every notification gets through. A converted Unknown
                // is stored but not raised.
                if (old == BabyBoomer.Unknown || old != modern)
                {
                    Log.Message($"Baby boomer mode changed from {old} to {modern}.", HearingSystem.ToString(side), Ble);

                    SetBabyBoomerState(side, modern, true);
                }
            }

            catch (ActiveProgramInfoVersionDoesNotSupportException)
            {
            }


            catch (Exception ex)
            {
                Log.Exception(ex, null, Ble, HearingSystem.ToString(side));
            }
        }

        internal BabyBoomer GetBabyBoomerState(Side side)
        {
            // Any side other than Left, including Unknown, reads the right field.
            return side == Side.Left ? _leftBabyBoomerMode : _rightBabyBoomerMode;
        }

        internal void SetBabyBoomerState(Side side, BabyBoomer value, bool notify)
        {
            // A side other than Left or Right stores nothing, but it can still log and notify
            // below.
            switch (side)
            {
                case Side.Left:
                    _leftBabyBoomerMode = value;
                    break;
                case Side.Right:
                    _rightBabyBoomerMode = value;
                    break;
            }

            // Unknown is stored silently, which covers the disconnect reset.
            if (value == BabyBoomer.Unknown)
                return;

            Log.Message($"{side} Baby Boomer State is set to {value}.", HearingSystem.ToString(side), Ble);

            if (!notify) return;

            BabyBoomerChanged?.Invoke(this, new BabyBoomerStateChangedArgs(side, value));
        }

        /// <summary>
        /// A transaction counter change forces Off with a notification, unless the cached value is
        /// already Off. An Unknown cache is also turned into Off here.
        /// </summary>
        private void OnTransactionCounterChanged(object sender, CrcArgs e)
        {
            if (GetBabyBoomerState(e.Side) == BabyBoomer.Off)
            {
                return;
            }

            SetBabyBoomerState(e.Side, BabyBoomer.Off, true);
        }
        private void OnSlnfInfoChanged(object sender, SlnfChangedArgs e)
        {
            // Only SLNF being switched on, meaning any value other than Off, forces the Baby
            // Boomer mode to Off.
            if (e.Value == SlnfInfo.Off)
            {
                return;
            }
            
            if (GetBabyBoomerState(e.Side) == BabyBoomer.Off)
            {
                return;
            }

            SetBabyBoomerState(e.Side, BabyBoomer.Off, true);
        }

        /// <summary>
        /// Any program change on a side forces that side to Off, and the change is raised unless
        /// the side was already Off.
        /// </summary>
        private void OnProgramChanged(object sender, ProgramInfoChangedArgs e)
        {
            if (GetBabyBoomerState(e.Side) == BabyBoomer.Off)
            {
                return;
            }

            SetBabyBoomerState(e.Side, BabyBoomer.Off, true);
        }

        private void OnConnectionStateChangedRight(object sender, ConnectionState e)
        {
            OnConnectionStateChanged(Side.Right, e);
        }

        private void OnConnectionStateChangedLeft(object sender, ConnectionState e)
        {
            OnConnectionStateChanged(Side.Left, e);
        }

        private void OnConnectionStateChanged(Side side, ConnectionState state)
        {
            // Only Disconnected resets the side. Once reset to Unknown, the next query or support
            // check reads the device again.
            if (state != ConnectionState.Disconnected)
                return;

            SetBabyBoomerState(side, BabyBoomer.Unknown, false);
        }

        /// <summary>
        /// This returns at once when a value is cached. Otherwise a false result from the manager
        /// throws BleWrapperException. Errors from the protocol conversion, such as the
        /// unsupported-version exception, propagate to the caller.
        /// </summary>
        private async Task InitializeAsync(CancellationToken cancellationToken, Side side)
        {
            if (GetBabyBoomerState(side) != BabyBoomer.Unknown)
                return;

            var init = await HearingSystem.ActiveProgramInfoManager.InitializeAsync(this, side, cancellationToken);
            if (!init)
            {
                throw new BleWrapperException("Cannot initialize values.");
            }

            var info = HearingSystem.ActiveProgramInfoManager.GetActiveProgramInfo(side);
            // The notify flag is false, so the initial read fills the cache without raising
            // BabyBoomerChanged.
            SetBabyBoomerState(side, _activeProgramInfoProtocol.ToBabyBoomerState(info.Id, info.Data), false);
        }
    }
}
