using Foundation.Core.BusinessLayer.Manager;

namespace HearingApp.Services
{
    /// <summary>The components' network check, answered by the platform's connectivity manager.</summary>
    public class NetworkService : Component.ADB2CAuthorization.Service.INetworkService, Component.PairingIdSync.Services.INetworkService
    {
        private readonly IConnectivityManager _connectivityManager;

        public NetworkService(IConnectivityManager connectivityManager)
        {
            _connectivityManager = connectivityManager;
        }

        public bool IsConnected => _connectivityManager.IsInternetConnected();
    }
}
