/*
 * Routes video call logging to two ILogger categories created from one provider. General messages,
 * errors and exceptions go to "[VCApp]", and IceLink output goes to "[IceLink]" at Debug level.
 * Message and Error attach a property dictionary as custom dimensions.
 */
using Component.Core.Logging;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallLogger : IVideoCallLogger
    {
        private readonly ILogger _logger;
        private readonly ILogger _iceLinkLogger;
        private readonly CorrelationContext _correlationContext;

        public VideoCallLogger(ILoggerProvider loggerProvider)
        {
            _logger = loggerProvider.CreateLogger("[VCApp]");
            _iceLinkLogger = loggerProvider.CreateLogger("[IceLink]");

            // Created once and then updated in place, so the instance this logger holds never
            // changes.
            _correlationContext = new CorrelationContext();
        }

        public void SetCorrelationContext(CorrelationContext correlationContext)
        {
            // A null argument clears both RequestId and SessionContext instead of throwing.
            _correlationContext.RequestId = correlationContext?.RequestId;
            _correlationContext.SessionContext = correlationContext?.SessionContext;
        }

        public void Exception(Exception exception, string message)
        {
            _logger.LogError(exception, message);
        }

        public void Message(string message, Dictionary<string, string> properties)
        {
            _logger.LogWithCustomDimensions(LogLevel.Information, message, properties);
        }

        public void Error(string error, Dictionary<string, string> properties)
        {
            _logger.LogWithCustomDimensions(LogLevel.Error, error, properties);
        }

        public void IceLinkMessage(string message, Dictionary<string, string> properties)
        {
            // At Debug level, these entries are written only if the logging setup enables Debug
            // for that category.
            _iceLinkLogger.LogWithCustomDimensions(LogLevel.Debug, message, properties);
        }
    }
}
