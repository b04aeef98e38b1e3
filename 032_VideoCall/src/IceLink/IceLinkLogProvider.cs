using System;
using System.Collections.Generic;
using FM.IceLink;
using VideoCall.Core.Services;

namespace VideoCall.IceLink
{
    /// <summary>
    /// Passes the IceLink SDK's log lines to the call logger's IceLink category.
    /// </summary>
    public class IceLinkLogProvider : LogProvider
    {
        private readonly IVideoCallLogger _videoCallLogger;

        public IceLinkLogProvider(IVideoCallLogger videoCallLogger)
        {
            _videoCallLogger = videoCallLogger;
        }

        protected override void DoLog(LogLevel level, string tag, string message, Exception exception)
        {
            var properties = new Dictionary<string, string>
            {
                { "Level", level.ToString() },
                { "Tag", tag }
            };
            if (exception != null)
            {
                properties.Add("Exception", exception.Message);
            }

            _videoCallLogger.IceLinkMessage(message, properties);
        }
    }
}
