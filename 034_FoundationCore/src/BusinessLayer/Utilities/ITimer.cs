using System;

namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// One-shot timer.
    /// </summary>
    public interface ITimer
    {
        void StartTimer(long timeOut, Action onTimerExpired);

        void RestartTimer(long timeOut);

        void StopTimer();

        bool IsTimerRunning();
    }
}
