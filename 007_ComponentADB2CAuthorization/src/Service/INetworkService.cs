/*
 * Exposes connectivity as a single read-only IsConnected flag.
 */
namespace Component.ADB2CAuthorization.Service
{    
    public interface INetworkService
    {
        bool IsConnected { get; }

    }
}
