using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.Logger.AppCenter
{
    public interface IAppCenterTracker
    {
        void StartAppCenter(string key);

        void EnableAnalytics();

        void DisableAnalytics();

        Task<bool> IsAnalyticsEnabled();

        void EnableCrashLogs();

        void DisableCrashLogs();

        Task<bool> IsCrashLogsEnabled();

        bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null);

        void TrackEventFromLogMessage(LogMessage logMessage);

        void TrackHandledException(Exception exception, IDictionary<string, string> properties = null);
    }
}
