/*
 * Wraps System.Timers.Timer as a one-shot timer. It tracks whether the timer is running and calls
 * a stored callback when the timeout elapses.
 */
using System;
using System.Timers;

namespace Foundation.Droid.ApplicationLayer.Utilities
{
    public class Timer : Core.BusinessLayer.Utilities.ITimer
    {
        private readonly System.Timers.Timer _timerInstance;
        private bool _isRunning;
        /// <summary>
        /// This stays null until StartTimer(long, Action) runs; RestartTimer reuses the callback
        /// stored by the last such call.
        /// </summary>
        private Action _timerExpiredCallback;

        public Timer()
        {
            _timerInstance = new System.Timers.Timer();
        }

        public void StartTimer(long timeOut, Action onTimerExpired)
        {
            _timerExpiredCallback = onTimerExpired;
            StartTimer(timeOut);
        }

        private void StartTimer(long timeOut)
        {
            // The timeout is in milliseconds; System.Timers.Timer rejects values that are zero,
            // negative or above Int32.MaxValue.
            _timerInstance.Interval = timeOut;
            _timerInstance.Enabled = true;
            // The handler is removed and added again on every start, so repeated starts do not
            // make it fire more than once.
            _timerInstance.Elapsed -= OnTimerElapsed;
            _timerInstance.Elapsed += OnTimerElapsed;
            _timerInstance.Start();
            _isRunning = true;
        }

        public void RestartTimer(long timeOut)
        {
            StopTimer();
            StartTimer(timeOut);
        }

        public void StopTimer()
        {
            // Detaching the handler here means a stopped timer cannot invoke the callback through
            // this handler.
            _timerInstance.Elapsed -= OnTimerElapsed;
            _timerInstance.Stop();
            _isRunning = false;
        }

        public bool IsTimerRunning()
        {
            return _isRunning;
        }

        private void OnTimerElapsed(System.Object source, ElapsedEventArgs e)
        {
            _isRunning = false;
            // Stopping the timer before the callback makes each start fire at most once.
            StopTimer();
            // The callback runs on the thread that raises the Elapsed event, not on the caller's
            // thread.
            _timerExpiredCallback();
        }
    }
}
