using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.Logger.AppCenter;
using Contracts = global::Logger.Contracts;
using StaticLog = Foundation.Core.BusinessLayer.Logger.Log;

namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// <see cref="Contracts.ILogger"/> on top of the static <see cref="Log"/>. LogAndPopulate also
    /// tracks the entry as an App Center event when a tracker is registered.
    /// </summary>
    public class ContractsLogger : Contracts.ILogger
    {
        private readonly IAppCenterTracker _appCenterTracker;

        public ContractsLogger(IAppCenterTracker appCenterTracker = null)
        {
            _appCenterTracker = appCenterTracker;
        }

        public void Log(Contracts.LogMessage logMessage)
        {
            var text = logMessage.ToString();
            switch (logMessage.Type)
            {
                case Contracts.LogMessageType.Error:
                    StaticLog.Error(text);
                    break;
                case Contracts.LogMessageType.Warning:
                    StaticLog.Warning(text);
                    break;
                default:
                    StaticLog.Message(text, logMessage.Type.ToString());
                    break;
            }
        }

        public void LogAndPopulate(string source, string message, IDictionary<string, string> properties = null, string caller = null)
        {
            var tag = caller == null ? source : $"{source}.{caller}";
            StaticLog.Message(Describe(message, properties), tag);
            _appCenterTracker?.TrackEvents($"{source}: {message}", properties);
        }

        public void LogAndPopulate(Contracts.LogMessage logMessage, IDictionary<string, string> properties = null, string caller = null)
        {
            Log(new Contracts.LogMessage(Describe(logMessage.ToString(), properties), logMessage.Type));
            var eventProperties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            eventProperties["Type"] = logMessage.Type.ToString();
            if (caller != null)
            {
                eventProperties["Caller"] = caller;
            }

            _appCenterTracker?.TrackEvents(logMessage.Message, eventProperties);
        }

        private static string Describe(string message, IDictionary<string, string> properties)
        {
            if (properties == null || properties.Count == 0)
            {
                return message;
            }

            return message + " {" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}";
        }
    }
}
