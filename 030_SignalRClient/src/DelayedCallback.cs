using System;
using System.Threading;
using System.Threading.Tasks;
using SignalRClient.Contracts;

namespace SignalRClient
{
    /// <summary>
    /// Countdown that runs the set callback once the countdown time passes without being cancelled;
    /// each extension restarts the time from now.
    /// </summary>
    public class DelayedCallback : IDelayedCallback
    {
        private readonly TimeSpan _countdown;
        private readonly object _lock = new object();
        private Action _callback;
        private CancellationTokenSource _countdownSource;
        private Task _countdownTask = Task.CompletedTask;
        private long _deadlineTicks;

        public DelayedCallback(TimeSpan countdown)
        {
            _countdown = countdown;
        }

        public void SetCallback(Action callback)
        {
            _callback = callback;
        }

        /// <summary>
        /// A running countdown is replaced by a new one.
        /// </summary>
        public void BeginCountdown()
        {
            lock (_lock)
            {
                _countdownSource?.Cancel();
                _countdownSource = new CancellationTokenSource();
                Interlocked.Exchange(ref _deadlineTicks, DateTime.UtcNow.Add(_countdown).Ticks);
                _countdownTask = RunCountdownAsync(_countdownSource.Token);
            }
        }

        public void ExtendCountdown()
        {
            lock (_lock)
            {
                if (_countdownSource != null)
                {
                    Interlocked.Exchange(ref _deadlineTicks, DateTime.UtcNow.Add(_countdown).Ticks);
                }
            }
        }

        /// <summary>
        /// Cancels the countdown and waits up to timeoutMs for a callback that is already running;
        /// false when it is still running then.
        /// </summary>
        public bool BlockingTryCancelCountDown(int timeoutMs)
        {
            Task countdownTask;
            lock (_lock)
            {
                _countdownSource?.Cancel();
                _countdownSource = null;
                countdownTask = _countdownTask;
            }

            return countdownTask.Wait(timeoutMs);
        }

        private async Task RunCountdownAsync(CancellationToken cancellationToken)
        {
            try
            {
                TimeSpan remaining;
                while ((remaining = new DateTime(Interlocked.Read(ref _deadlineTicks)) - DateTime.UtcNow) > TimeSpan.Zero)
                {
                    await Task.Delay(remaining, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }

            _callback?.Invoke();
        }
    }
}
