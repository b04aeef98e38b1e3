/*
 * Creates a hub connection wrapper for a given hub URL.
 */
namespace SignalRClient
{
    public interface IHubConnectionWrapperFactory
    {
        IHubConnectionWrapper CreateHubConnectionWrapper(string url);
    }
}
