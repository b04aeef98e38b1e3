/*
 * Reports a connection only when the device has full internet access, not local or constrained
 * access.
 */
using Component.PairingIdSync.Services;
using Xamarin.Essentials;

namespace Component.PairingIdSync.Forms.Services
{
    public class NetworkService : INetworkService
    {
        public bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
