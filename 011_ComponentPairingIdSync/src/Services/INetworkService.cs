/*
 * Exposes only whether a network connection is currently available.
 */
namespace Component.PairingIdSync.Services
{
    public interface INetworkService
    {
        bool IsConnected { get; }
        
    }
}
