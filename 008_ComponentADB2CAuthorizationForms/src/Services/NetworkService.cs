/*
 * Counts as connected only with full Internet access, so constrained or local access reads false.
 */
using Component.ADB2CAuthorization.Service;
using Xamarin.Essentials;

namespace Component.ADB2CAuthorization.Forms.Services
{
    public class NetworkService : INetworkService
    {
        public bool IsConnected => Connectivity.NetworkAccess == NetworkAccess.Internet;
    }
}
