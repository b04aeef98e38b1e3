/*
 * Tracks network connectivity on Android and passes changes on to subscribed actions. The class is
 * its own Android network callback. RegisterForStateChange registers it with the system service
 * once, Android then calls OnAvailable and OnLost, and NotifyConnectionChange passes the state to
 * every action in the shared list. UnregisterFromStateChange removes actions and releases the
 * system registration once the list is empty. IsInternetConnected is a separate, polled check over
 * all networks.
 */
using Android.App;
using Android.Net;
using Android.OS;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Manager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Droid.ApplicationLayer.Manager
{
    public class ConnectivityManager : Android.Net.ConnectivityManager.NetworkCallback, IConnectivityManager
    {
        /// <summary>
        /// Subscriber actions in registration order. An action added twice is called twice, and
        /// each Remove takes out one copy.
        /// </summary>
        private readonly IList<Action<ConnectivityState>> _callBackList;
        private ConnectivityState _currentConnectionState;
        private readonly Android.Net.ConnectivityManager _connectivityManager;
        /// <summary>
        /// Refers to this instance, so Android registers and unregisters the same object.
        /// </summary>
        private readonly Android.Net.ConnectivityManager.NetworkCallback _networkCallBack;
        private bool _isNetworkCallbackRegistered;

        public ConnectivityState CurrentConnectionState
        {
            // Recomputed from the active network on every read, so the stored field only reflects
            // the latest read. A missing system service yields NotConnected.
            get
            {
                var activeState = _connectivityManager?.ActiveNetworkInfo;
                if (activeState != null && activeState.IsConnected)
                {
                    _currentConnectionState = ConnectivityState.Connected;
                }
                else
                {
                    _currentConnectionState = ConnectivityState.NotConnected;
                }
                return _currentConnectionState;
            }
            set { _currentConnectionState = value; }
        }

        public ConnectivityManager()
        {
            _callBackList = new List<Action<ConnectivityState>>();
            _connectivityManager = (Android.Net.ConnectivityManager)AppData.ApplicationContext.GetSystemService(
                    Application.ConnectivityService);
            _networkCallBack = this;
        }

        /// <summary>
        /// Android calls this for each matching network that becomes usable, so two networks coming
        /// up give two Connected notifications.
        /// </summary>
        public override void OnAvailable(Network network)
        {
            base.OnAvailable(network);
            NotifyConnectionChange(ConnectivityState.Connected);
        }

        /// <summary>
        /// Reports NotConnected when any one network is lost, even if another matching network is
        /// still up.
        /// </summary>
        public override void OnLost(Network network)
        {
            base.OnLost(network);
            NotifyConnectionChange(ConnectivityState.NotConnected);
        }

        private void NotifyConnectionChange(ConnectivityState state)
        {
            foreach (var callback in _callBackList)
            {
                callback?.Invoke(state);
            }
        }

        public void RegisterForStateChange(Action<ConnectivityState> callback)
        {
            // The request is built on every call but is only used while the callback is not yet
            // registered.
            NetworkRequest.Builder builder = new NetworkRequest.Builder();
            var request = builder.Build();

            // The one callback object is registered with Android for the first subscriber only,
            // since Android rejects registering an already registered callback.
            if (!_isNetworkCallbackRegistered && _connectivityManager != null)
            {
                _connectivityManager.RegisterNetworkCallback(request, _networkCallBack);
                _isNetworkCallbackRegistered = true;
            }
            if (callback != null)
                _callBackList.Add(callback);

            // A new subscriber gets the current state at once, read fresh from the active network,
            // instead of waiting for the next change.
            callback?.Invoke(CurrentConnectionState);
        }

        public void UnregisterFromStateChange(Action<ConnectivityState> callback)
        {
            if (callback != null)
                _callBackList.Remove(callback);
            // Delivery stops only when the last subscriber is gone.
            if (_isNetworkCallbackRegistered && _callBackList.Count == 0)
            {
                // Reached only after a successful registration, so the system service is known to
                // be non-null here.
                _connectivityManager.UnregisterNetworkCallback(_networkCallBack);
                _isNetworkCallbackRegistered = false;
            }
        }

        public bool IsInternetConnected()
        {
            // Version M and later look up the info of every network by handle, and earlier
            // versions use the all-network-info call. In both cases one connected network is
            // enough for true.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                return IsInternetConnectedAfterLollipop();
            }

            return IsInternetConnectedPreLollipop();
        }

        private bool IsInternetConnectedAfterLollipop()
        {
            var networks = _connectivityManager?.GetAllNetworks();
            return networks != null && networks.Select(network => _connectivityManager.GetNetworkInfo(network))
                .Any(IsNetworkConnected);
        }

        private bool IsNetworkConnected(Android.Net.NetworkInfo networkInfo)
        {
            // Compares the detailed state, so states such as connecting or authenticating count as
            // not connected.
            return networkInfo.GetDetailedState() == Android.Net.NetworkInfo.DetailedState.Connected;
        }

        private bool IsInternetConnectedPreLollipop()
        {
            var networkInfos = _connectivityManager?.GetAllNetworkInfo();

            if (networkInfos != null)
                return networkInfos.Any(networkInfo => networkInfo.GetState() == Android.Net.NetworkInfo.State.Connected);

            return false;
        }
    }
}
