/*
 * Keeps a cached audio shoe state for each side of a hearing system, held in two fields that start
 * as Unknown. A call to GetAudioShoeStateAsync reads the device only while that side is still
 * Unknown. It initializes the active program info manager and converts the program info through
 * the protocol. After that, ActiveProgramInfoChanged notifications update the cache and raise
 * AudioShoeDetectedChanged. A disconnect resets the side to Unknown without notifying anyone, so
 * the next query reads from the device again.
 */
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using System;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Models;
using static Foundation.Core.BusinessLayer.Logger.LogChannels;

namespace BleWrapper.Core.Internals.Manager.AudioShoeManager
{
    internal class BleAudioShoeManager : IBleAudioShoeManager
    {
        private readonly IActiveProgramInfoProtocol _activeProgramInfoProtocol;
        public event EventHandler<AudioShoeDetectedChangedArgs> AudioShoeDetectedChanged;
        private IBleHearingSystemInternal HearingSystem { get; }
        /// <summary>
        /// Unknown means the side has not been read yet. InitializeAsync treats it as the signal to
        /// fetch, so storing Unknown here forces a fresh read.
        /// </summary>
        private AudioShoeState _leftAudioShoeState = AudioShoeState.Unknown;
        private AudioShoeState _rightAudioShoeState = AudioShoeState.Unknown;

        /// <summary>
        /// Only sides that exist get a connection-state handler. When no protocol is passed in, it
        /// is resolved from the locator.
        /// </summary>
        internal BleAudioShoeManager(IBleHearingSystemInternal hearingSystem, IActiveProgramInfoProtocol activeProgramInfoProtocol = null)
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

            // Protocol
            _activeProgramInfoProtocol = activeProgramInfoProtocol ?? BasicLocator.CurrentBasic.Resolve<IActiveProgramInfoProtocol>();
        }

        public async ValueTask<AudioShoeState> GetAudioShoeStateAsync(Side side, CancellationToken cancellationToken)
        {
            // This check is needed because GetAudioShoeState would otherwise map Unknown onto the
            // right-side field.
            if (side == Side.Unknown)
                throw new InvalidSideException(Side.Unknown);

            await InitializeAsync(cancellationToken, side);

            return GetAudioShoeState(side);
        }

        /// <param name="sender">Event sender</param>
        /// <param name="args">Event args</param>
        private void OnActiveProgramInfoChanged(object sender, CharacteristicEventArgs args)
        {
            var side = args.Side;

            try
            {
                var old = GetAudioShoeState(side);
                var modern = _activeProgramInfoProtocol.ToAudioShoeDetected(args.Id, args.Data);

                // While the cache is Unknown, every notification gets through, even one equal to
                // the old value. If the new value is Unknown, SetAudioShoeState stores it but
                // stays silent.
                if (old == AudioShoeState.Unknown || old != modern)
                {
                    Log.Message($"Audio Shoe detected changed from {old} to {modern}.", HearingSystem.ToString(side), Ble);

                    SetAudioShoeState(side, modern, true);
                }
            }

            catch (Exception ex)
            {
                Log.Exception(ex, null, Ble, HearingSystem.ToString(side));
            }
        }

        internal AudioShoeState GetAudioShoeState(Side side)
        {
            // Any side other than Left, including Unknown, reads the right field.
            return side == Side.Left ? _leftAudioShoeState : _rightAudioShoeState;
        }

        internal void SetAudioShoeState(Side side, AudioShoeState value, bool notify)
        {
            // A side other than Left or Right stores nothing, yet still goes on to log and notify
            // below.
            switch (side)
            {
                case Side.Left:
                    _leftAudioShoeState = value;
                    break;
                case Side.Right:
                    _rightAudioShoeState = value;
                    break;
            }

            // An Unknown value is stored but never logged or raised, so a reset on disconnect is
            // silent.
            if (value == AudioShoeState.Unknown)
                return;

            Log.Message($"{side} Audio Shoe state is set to {value} .", HearingSystem.ToString(side), Ble);

            if (!notify) return;

            AudioShoeDetectedChanged?.Invoke(this, new AudioShoeDetectedChangedArgs(side, value));
        }

        private async Task InitializeAsync(CancellationToken cancellationToken, Side side)
        {
            // A cached value skips the device round trip, so each side initializes at most once
            // until it is reset.
            if (GetAudioShoeState(side) != AudioShoeState.Unknown)
                return;

            var init = await HearingSystem.ActiveProgramInfoManager.InitializeAsync(this, side, cancellationToken);
            // A false result from the manager becomes an exception, and the caller's
            // GetAudioShoeStateAsync fails with it.
            if (!init)
            {
                throw new BleWrapperException("Cannot initialize values.");
            }

            var info = HearingSystem.ActiveProgramInfoManager.GetActiveProgramInfo(side);
            // The notify flag is false, so the first read fills the cache without raising
            // AudioShoeDetectedChanged.
            SetAudioShoeState(side, _activeProgramInfoProtocol.ToAudioShoeDetected(info.Id, info.Data), false);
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
            // Only Disconnected clears the state. Any other connection state leaves the cached
            // value as it is.
            if (state != ConnectionState.Disconnected)
                return;

            SetAudioShoeState(side, AudioShoeState.Unknown, false);
        }
    }
}
