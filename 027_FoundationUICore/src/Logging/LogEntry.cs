using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Configuration;

namespace FoundationUI.Core.Logging
{
    /// <summary>
    /// One row of the log screen; visible unless its category is locked in the configurator.
    /// </summary>
    public class LogEntry
    {
        public LogEntry(LogMessage message, ILogEntryConfigurator logEntryConfigurator)
        {
            Message = message;
            IsVisible = logEntryConfigurator == null || logEntryConfigurator.IsVisible(message.Type);
        }

        public LogMessage Message { get; }

        public bool IsVisible { get; }
    }
}
