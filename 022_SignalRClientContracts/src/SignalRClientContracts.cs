using System;
using System.Threading.Tasks;


namespace SignalRClient.Contracts
{
    /// <summary>
    /// Countdown that fires a callback once a timeout passes. Set the callback before starting the
    /// countdown so it has something to run.
    /// </summary>
    public interface IDelayedCallback
    {
        /// <summary>
        /// Sets a callback to be called when an timeout has been surpassed. 
        /// </summary>
        /// <param name="callback"></param>
        void SetCallback(Action callback);

        /// <summary>
        /// Starts the delayed countdown.
        /// </summary>
        void BeginCountdown();

        /// <summary>
        /// Extends the already set countdown with some value.
        /// </summary>
        void ExtendCountdown();

        /// <summary>
        /// Blocking call for trying to cancel the running delayed countdown.
        /// </summary>
        bool BlockingTryCancelCountDown(int timeoutMs);

    }

    /// <summary>
    /// Hub client contract. Handlers should be registered inside the callback given to Start so
    /// they are bound to that connection.
    /// </summary>
    public interface ISignalRClient
    {
        /// <summary>
        /// The returned bool reports whether the connection started.
        /// </summary>
        Task<bool> Start(SignalRClientSettings settings, Action subscribeToHubInvokations);
        Task Stop();

        Task Invoke(string methodName, object arg1, object arg2);

        Task Invoke(string methodName, object arg1, object arg2, object arg3);

        void RegisterOnHubInvokation<T1, T2>(string methodName, Action<T1, T2> hubInvokationCallback);
        void RegisterOnHubInvokation<T1>(string methodName, Action<T1> hubInvokationCallback);
    }
}
