using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    public interface IConnectivityManager
    {
        ConnectivityState CurrentConnectionState { get; set; }

        /// <summary>
        /// The callback hears every later change of the connection state.
        /// </summary>
        void RegisterForStateChange(Action<ConnectivityState> callback);

        void UnregisterFromStateChange(Action<ConnectivityState> callback);

        bool IsInternetConnected();
    }
}
