using System;
using System.Collections.Generic;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallLogger
    {
        void SetCorrelationContext(CorrelationContext correlationContext);
        void Exception(Exception exception, string message);
        void Message(string message, Dictionary<string, string> properties = null);
        void Error(string error, Dictionary<string, string> properties = null);
        void IceLinkMessage(string message, Dictionary<string, string> properties);
    }
}
