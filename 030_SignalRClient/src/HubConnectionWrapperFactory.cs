/*
 * Builds a new HubConnection for the given URL and returns it inside a wrapper.
 */
using Microsoft.AspNet.SignalR.Client;

namespace SignalRClient
{
    public class HubConnectionWrapperFactory : IHubConnectionWrapperFactory
    {
        public IHubConnectionWrapper CreateHubConnectionWrapper(string url)
        {
            return new HubConnectionWrapper(new HubConnection(url));
        }
    }
}
