using System.Collections.Generic;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Component.Contracts;
using Component.Contracts.Models;
using Xamarin.Forms;

namespace HearingApp.Services
{
    /// <summary>
    /// Tells the components whether the selected hearing system is connected: each observer hears
    /// the state after it registers (as the phone's Bluetooth callbacks come, not inside the call) and
    /// on every change.
    /// </summary>
    public class BleConnectionService : IBleConnectionService
    {
        private readonly IBleWrapper _bleWrapper;
        private readonly List<IConnectionStateObserver> _observers = new List<IConnectionStateObserver>();
        private IBleHearingSystem _hearingSystem;

        public BleConnectionService(IBleWrapper bleWrapper)
        {
            _bleWrapper = bleWrapper;
            _bleWrapper.SelectedHearingSystemChanged += (sender, args) => Follow(_bleWrapper.SelectedHearingSystem);
            Follow(_bleWrapper.SelectedHearingSystem);
        }

        public HearingSystemCommunicationState State =>
            _hearingSystem == null ? HearingSystemCommunicationState.NotInitialized
            : _hearingSystem.ConnectionState == ConnectionState.Connected ? HearingSystemCommunicationState.Connected
            : HearingSystemCommunicationState.Disconnected;

        public void RegisterConnectionObserver(IConnectionStateObserver observer)
        {
            lock (_observers)
            {
                if (_observers.Contains(observer))
                {
                    return;
                }

                _observers.Add(observer);
            }

            Device.BeginInvokeOnMainThread(() => observer.ConnectionStateChanged(State));
        }

        private void Follow(IBleHearingSystem hearingSystem)
        {
            if (_hearingSystem != null)
            {
                _hearingSystem.ConnectionStateChanged -= OnConnectionStateChanged;
            }

            _hearingSystem = hearingSystem;
            if (_hearingSystem != null)
            {
                _hearingSystem.ConnectionStateChanged += OnConnectionStateChanged;
            }

            Notify();
        }

        private void OnConnectionStateChanged(object sender, ConnectionStateChangeArgs args) => Notify();

        private void Notify()
        {
            IConnectionStateObserver[] observers;
            lock (_observers)
            {
                observers = _observers.ToArray();
            }

            var state = State;
            foreach (var observer in observers)
            {
                observer.ConnectionStateChanged(state);
            }
        }
    }
}
