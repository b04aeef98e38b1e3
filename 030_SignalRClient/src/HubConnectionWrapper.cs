/*
 * Forwards each call, subscription and the deadlock timeout property straight to one HubConnection
 * held for the wrapper's lifetime. It adds no state or checks of its own, so SignalRClient can
 * work against the interface while the real connection does the work.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace SignalRClient
{
    internal class HubConnectionWrapper: IHubConnectionWrapper
    {
        private HubConnection _hubConnection;

        public HubConnectionWrapper(HubConnection hubConnection)
        {
            _hubConnection = hubConnection;
        }

        public void Stop()
        {
            _hubConnection.Stop();
        }

        public IHubProxy CreateHubProxy(string hubName)
        {
            return _hubConnection.CreateHubProxy(hubName);
        }

        public void AddHeader(string key, string value)
        {
            // SignalRClient adds its headers before calling Start, so they go out with the
            // connection's requests.
            _hubConnection.Headers.Add(key, value);
        }

        public async Task Start()
        {
            await _hubConnection.Start();
        }

        public void SubscribeToStateChanged(Action<StateChange> handler)
        {
            _hubConnection.StateChanged += handler;
        }

        public void UnsubscribeFromStateChanged(Action<StateChange> handler)
        {
            // Delegate removal matches on target and method, so passing the same method group that
            // was subscribed detaches it even though it is a new delegate instance.
            _hubConnection.StateChanged -= handler;
        }

        public void SubscribeToError(Action<Exception> handler)
        {
            _hubConnection.Error += handler;
        }

        public void UnsubscribeFromError(Action<Exception> handler)
        {
            _hubConnection.Error -= handler;
        }

        public TimeSpan HubConnectionDeadlockErrorTimeout
        {
            get => _hubConnection.DeadlockErrorTimeout;
            set => _hubConnection.DeadlockErrorTimeout = value;
        }
    }
}
