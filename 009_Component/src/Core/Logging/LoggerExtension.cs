using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace Component.Core.Logging
{
    public static class LoggerExtension
    {
        /// <summary>
        /// Have the ability to log out custom dimensions
        /// </summary>
        public static void LogWithCustomDimensions(this ILogger logger, LogLevel logLevel, string message, IDictionary<string, string> customDimensions)
        {
            // The dimensions dictionary is passed as the log state so providers can record its
            // fields, and the formatter ignores it and returns only the message.
            logger.Log(logLevel, default(int), customDimensions, null, (s, e) => message);
        }
    }
}
