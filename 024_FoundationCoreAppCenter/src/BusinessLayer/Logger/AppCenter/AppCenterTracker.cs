/*
 * Forwards tracking to the App Center SDK's static Analytics and Crashes APIs: starting both
 * services with a key, switching each on or off, reading their state, sending named events with
 * optional string properties, turning log messages into events and reporting handled exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger.AppCenter;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Foundation.Core.AppCenter.BusinessLayer.Logger.AppCenter
{
    public class AppCenterTracker : IAppCenterTracker
    {
        public void StartAppCenter(string key)
        {
            // A null or empty key leaves App Center unstarted without error.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            
            Microsoft.AppCenter.AppCenter.Start(key, typeof(Analytics), typeof(Crashes));
        }

        public void EnableAnalytics()
        {
            Analytics.SetEnabledAsync(true);
        }
        
        public void DisableAnalytics()
        {
            Analytics.SetEnabledAsync(false);
        }
        
        public async Task<bool> IsAnalyticsEnabled()
        {
            return await Analytics.IsEnabledAsync();
        }
        
        public void EnableCrashLogs()
        {
            Crashes.SetEnabledAsync(true);
        }
        
        public void DisableCrashLogs()
        {
            Crashes.SetEnabledAsync(false);
        }
        
        public async Task<bool> IsCrashLogsEnabled()
        {
            return await Crashes.IsEnabledAsync();
        }

        public bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null)
        {
            // Names of 256 or more characters are rejected and reported as false; a 255-character
            // name passes.
            if (string.IsNullOrEmpty(eventName) || eventName.Length >= 256)
            {
                return false;
            }

            IDictionary<string, string> properties = null;
            if (eventProperties != null)
            {
                // One key or value of 125 or more characters drops the whole event; a null value
                // counts as passing, since its length comparison is false.
                if (eventProperties.Any(item => item.Key.Length >= 125 || item.Value?.Length >= 125))
                {
                    return false;
                }

                properties = new Dictionary<string, string>();
                foreach (var item in eventProperties)
                {
                    // Null values are sent as the text null, so the copy holds only non-null
                    // strings.
                    properties.Add(item.Key, item.Value ?? "null");
                }
            }

            Analytics.TrackEvent(eventName, properties);
            return true;
        }

        public void TrackEventFromLogMessage(Foundation.Core.BusinessLayer.Logger.LogMessage logMessage)
        {
            // A null Content yields an empty event name, while the Content property may still hold
            // null; none of the length checks from TrackEvents apply here.
            var eventName = logMessage.Content ?? "";
            var properties = new Dictionary<string, string>()
            {
                { "Time", logMessage.Timestamp.ToString() },
                { "Type", logMessage.Type },
                { "Content", logMessage.Content }
            };

            Analytics.TrackEvent(eventName, properties);
        }

        public void TrackHandledException(
            System.Exception exception,
            IDictionary<string, string> properties = null)
        {
            Crashes.TrackError(exception, properties);
        }
    }
}
