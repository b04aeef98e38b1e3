/*
 * Manages one SignalR hub connection at a time and reports whether the client got registered with
 * the hub. Start builds a wrapper through the factory, sets auth and request headers, subscribes
 * to state and error events, starts the connection, then waits on a completion source that
 * AckRegister resolves true and a timeout or failure resolves false. On Connected the client
 * installs its hub handlers and asks the hub to register it; on Disconnected it waits, then
 * rebuilds and restarts the connection if auto reconnect is still on. Stop and an unauthorized
 * response both turn auto reconnect off, and the delayed callback countdown is begun on connect,
 * extended on acknowledgement and cancelled on disconnect or Stop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Logger.Contracts;
using Microsoft.AspNet.SignalR.Client;
using SignalRClient.Contracts;

namespace SignalRClient
{
    public class SignalRClient : ISignalRClient
    {
        /// <summary>
        /// Result of the current start attempt; replaced on every StartConnection, set true by
        /// OnAckRegister and false by the timeout or an exception.
        /// </summary>
        private TaskCompletionSource<bool> _registeredToHubTsc;

        private IHubConnectionWrapper _hubWrapper;
        private IHubProxy _hubProxy;

        private readonly ILogger _logger;
        private readonly IHubConnectionWrapperFactory _hubConnectionWrapperFactory;

        private SignalRClientSettings _settings;

        /// <summary>
        /// Set from settings only in Start; Stop and any unauthorized response clear it, and
        /// OnHubStateChanged reads it after the reconnect delay.
        /// </summary>
        private bool _autoReconnectEnabled = false;
        /// <summary>
        /// Kept so that each new connection, reconnects included, reinstalls the caller's hub
        /// handlers when it reaches Connected.
        /// </summary>
        private Action _subscribeToHubInvokations;
        /// <summary>
        /// True while a wrapper is set up; PrepareNewHubConnection clears it so the next
        /// StartConnection skips teardown.
        /// </summary>
        private bool _initialized;
        private IDelayedCallback _delayedCallback;

        public SignalRClient(IHubConnectionWrapperFactory hubConnectionWrapperFactory, ILogger logger, IDelayedCallback delayedCallback)
        {
            _hubConnectionWrapperFactory = hubConnectionWrapperFactory;
            _logger = logger;
            _delayedCallback = delayedCallback;
        }

        /// <summary>
        /// Returns true only once the hub answers AckRegister; returns false on timeout, failed
        /// start or unauthorized token. Calling it again detaches and stops the previous connection
        /// first.
        /// </summary>
        public Task<bool> Start(SignalRClientSettings settings, Action subscribeToHubInvokations)
        {
            _autoReconnectEnabled = settings.AutoReconnectEnbaled;
            return StartConnection(settings, subscribeToHubInvokations);
        }

        // The client's own reconnects start here, so a refusal seen meanwhile keeps auto reconnect off.
        private async Task<bool> StartConnection(SignalRClientSettings settings, Action subscribeToHubInvokations)
        {
            _logger.LogAndPopulate(nameof(SignalRClient), "START");
            try
            {
                // After a first Start, the old wrapper still holds our handlers and its connection;
                // detaching and stopping it keeps a stale connection from staying open or firing
                // state changes into this client.
                if (_initialized)
                {
                    PrepareNewHubConnection();
                }

                _initialized = true;
                _subscribeToHubInvokations = subscribeToHubInvokations;
                _settings = settings;
                _registeredToHubTsc = new TaskCompletionSource<bool>();
                _hubWrapper = _hubConnectionWrapperFactory.CreateHubConnectionWrapper(settings.Url);
                _hubWrapper.AddHeader("Authorization", $"Bearer {settings.ConnectionToken}");
                _hubWrapper.AddHeader("request-id", settings.RequestId);
                // The setting is in seconds: a value of 30 gives a 30-second deadlock timeout.
                _hubWrapper.HubConnectionDeadlockErrorTimeout = TimeSpan.FromSeconds(settings.HubConnectionDeadlockErrorTimeout);
                _hubWrapper.SubscribeToStateChanged(OnHubStateChanged);
                _hubWrapper.SubscribeToError(OnHubError);
                // The proxy comes from the new wrapper, so handlers registered on an earlier proxy
                // do not carry over.
                _hubProxy = _hubWrapper.CreateHubProxy(_settings.HubName);

                var startHubSource = new CancellationTokenSource(settings.SignalRHubConnectionTimeout);
                var ct = startHubSource.Token;
                // When the timeout elapses with no AckRegister yet, the pending result is set
                // false so the await below stops waiting.
                ct.Register(() => { if (!_registeredToHubTsc.Task.IsCompleted) _registeredToHubTsc.TrySetResult(false); });

                await _hubWrapper.Start();
                // Start finishing only means the transport is up; the result waits for the hub's
                // AckRegister, which OnHubStateChanged requests on Connected.
                var result = await _registeredToHubTsc.Task;
                startHubSource.Dispose();
                _logger.LogAndPopulate(nameof(SignalRClient), "END", new Dictionary<string, string>(){{"Result", result.ToString()}});
                return result;
            }
            catch (Exception ex)
            {
                // The as-cast yields null for any other exception, so the comparison is false and
                // the generic branch logs it.
                if ((ex as HttpClientException)?.Response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    _logger.LogAndPopulate(new LogMessage("Could not authorize against hub. Token is invalid or expired. Disabeling auto reconnection...", LogMessageType.Error));
                    _autoReconnectEnabled = false;
                }
                else
                {
                    _logger.LogAndPopulate(new LogMessage("Could not init connection", $"{ex.Message}", LogMessageType.Error));
                }

                _registeredToHubTsc.TrySetResult(false);
                _logger.LogAndPopulate(nameof(SignalRClient), "END", new Dictionary<string, string>(){{"Result", "False"}});
                return false;
            }
        }

        public Task Stop()
        {
            _logger.LogAndPopulate(nameof(SignalRClient), "START", null, nameof(Stop));
            // Cleared before teardown, so a Disconnected handler already waiting out its reconnect
            // delay aborts instead of reconnecting.
            _autoReconnectEnabled = false;
            try
            {
                _hubWrapper.UnsubscribeFromStateChanged(OnHubStateChanged);
                _hubWrapper.UnsubscribeFromError(OnHubError);
                _hubWrapper.Stop();
            }
            catch (Exception e)
            {
                _logger.LogAndPopulate(new LogMessage($"Error during Cleanup: {e.Message}", LogMessageType.Error), new Dictionary<string, string>() { { "Handled Exception type", e.GetType().ToString() } }, nameof(Stop));
                return Task.CompletedTask;
            }

            // The countdown started on Connected is cancelled here; a failure is only logged and
            // the task still completes.
            if (!_delayedCallback.BlockingTryCancelCountDown(2000))
            {
                _logger.LogAndPopulate(new LogMessage($"delayed callback countdown could not be aborted!", LogMessageType.Error), null, nameof(Stop));
            }
            _logger.LogAndPopulate(nameof(SignalRClient), "END"); // log END
            return Task.CompletedTask;
        }

        /// <summary>
        /// No await inside: the task completes once the call is handed to the proxy, and an
        /// exception from InternalCallHub ends up in the returned task instead of being thrown to
        /// the caller.
        /// </summary>
        public async Task Invoke(string methodName, object arg1, object arg2)
        {
            InternalCallHub(methodName, arg1, arg2);
        }

        public async Task Invoke(string methodName, object arg1, object arg2, object arg3)
        {
            InternalCallHub(methodName, arg1, arg2, arg3);
        }

        public void RegisterOnHubInvokation<T1, T2>(string methodName, Action<T1, T2> hubInvokationCallback)
        {
            // Registers on the current proxy, so it needs a connection set up by StartConnection;
            // a rebuilt connection needs its handlers registered again, which the stored subscribe
            // callback does on Connected.
            _hubProxy.On(methodName, hubInvokationCallback);
        }

        public void RegisterOnHubInvokation<T1>(string methodName, Action<T1> hubInvokationCallback)
        {
            _hubProxy.On(methodName, hubInvokationCallback);
        }

        #region PrivateMethods

        private void OnHubError(Exception ex)
        {
            // Here an unauthorized response is expected wrapped in an AggregateException, unlike
            // the catch in StartConnection, which checks the HttpClientException directly.
            if ((ex as AggregateException)?.InnerException is HttpClientException httpException && httpException.Response.StatusCode == HttpStatusCode.Unauthorized)
            {
                _logger.LogAndPopulate(new LogMessage("Could not authorize against hub. Token is invalid or expired. Diabeling auto reconnection...", LogMessageType.Error));
                _autoReconnectEnabled = false;
            }
            else
            {
                _logger.LogAndPopulate(new LogMessage("SignalR Hub Error", $"Error:{ex.Message}, Exception type: {ex.GetType()}", LogMessageType.Error), new Dictionary<string, string>() { { "Handled Exception type", ex.GetType().ToString() } }, nameof(OnHubError));
            }
        }

        private async void OnHubStateChanged(StateChange obj)
        {
            _logger.LogAndPopulate(new LogMessage("Hub State changed", $"from {obj.OldState} to {obj.NewState}", LogMessageType.Trace), new Dictionary<string, string>() { { "SignalRAutoReconnectEnabled", _autoReconnectEnabled.ToString() } }, nameof(OnHubStateChanged));
            if (obj.NewState == ConnectionState.Connected)
            {
                // Runs before the reconnect check, so the countdown restarts on every Connected,
                // including after Reconnecting.
                _delayedCallback.BeginCountdown();
                //this event is also raised after Reconnect(). Do not resubscribe again and again!!!
                if (obj.OldState == ConnectionState.Reconnecting)
                {
                    return;
                }

                // Registered before the register call below, so the hub's acknowledgement cannot
                // arrive before its handler exists.
                RegisterOnHubInvokation<string>("AckRegister", OnAckRegister);
                _subscribeToHubInvokations.Invoke();
                // The hub answers this call with AckRegister, which completes the pending start
                // result.
                InternalCallHub("RegisterClientWithNotification", _settings.HcpConnexxId, _settings.PatientAppId);
            }

            if (obj.NewState == ConnectionState.Disconnected)
            {
                // The countdown is cancelled while no connection is up; a failure is only logged.
                if (!_delayedCallback.BlockingTryCancelCountDown(2000))
                {
                    _logger.LogAndPopulate(new LogMessage($"delayed callback countdown could not be aborted!", LogMessageType.Error), null, nameof(OnHubStateChanged));
                }
                // Waits SignalRReconnectTimeout before deciding, so a Stop or unauthorized error
                // in that window still cancels the reconnect.
                await Task.Delay(_settings.SignalRReconnectTimeout);
                if (!_autoReconnectEnabled)
                {
                    _logger.LogAndPopulate(new LogMessage("Auto reconnect is disabled! Aborting reconnection...", LogMessageType.Error));
                    return;
                }
                // Teardown here clears _initialized, so StartConnection does not try to tear down
                // the now-null wrapper again; its result is not used.
                PrepareNewHubConnection();
                await StartConnection(_settings, _subscribeToHubInvokations);
            }
        }

        /// <summary>
        /// Detaches handlers, stops the connection and drops references, so callers must set up a
        /// new wrapper before using the client again.
        /// </summary>
        private void PrepareNewHubConnection()
        {
            _hubWrapper.UnsubscribeFromStateChanged(OnHubStateChanged);
            _hubWrapper.UnsubscribeFromError(OnHubError);
            _hubWrapper.Stop();
            _hubProxy = null;
            _hubWrapper = null;
            _initialized = false;
        }

        private void InternalCallHub(string methodName, params object[] arguments)
        {
            try
            {
                // The task returned by Invoke is not awaited, so only exceptions thrown while
                // issuing the call reach the catch below.
                _hubProxy.Invoke(methodName, arguments);
            }
            catch (Exception e)
            {
                _logger.LogAndPopulate(new LogMessage("Hub Proxy Error", $"{e.Message}", LogMessageType.Error), new Dictionary<string, string>() { { "Handled Exception type", e.GetType().ToString() } }, nameof(InternalCallHub));
                // Rethrown after logging so the caller still sees the failure.
                throw;
            }
        }

        private void OnAckRegister(string text)
        {
            _logger.LogAndPopulate(nameof(SignalRClient), "START", null, nameof(OnAckRegister));
            // A confirmed registration pushes the countdown further out.
            _delayedCallback.ExtendCountdown();
            // TrySetResult leaves an already completed result alone, so an acknowledgement after
            // the timeout has set false changes nothing.
            _registeredToHubTsc?.TrySetResult(true);
            _logger.LogAndPopulate(nameof(SignalRClient), "END", new Dictionary<string, string>() { { "text", text } }, nameof(OnAckRegister));
        }
        
        
        #endregion
    }
}
