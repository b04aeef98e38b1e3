/*
 * Describes the parts of a SignalR hub connection the client uses: starting and stopping, proxy
 * creation, request headers, state and error event subscription, and the deadlock timeout.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace SignalRClient
{
    public interface IHubConnectionWrapper
    {
        Task Start();
        void Stop();
        IHubProxy CreateHubProxy(string hubName);
        void AddHeader(string key, string value);
        void SubscribeToStateChanged(Action<StateChange> handler);
        void UnsubscribeFromStateChanged(Action<StateChange> handler);
        void SubscribeToError(Action<Exception> handler);
        void UnsubscribeFromError(Action<Exception> handler);
        TimeSpan HubConnectionDeadlockErrorTimeout { get; set; }
    }
}
