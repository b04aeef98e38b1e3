using System.Collections.Generic;

namespace Logger.Contracts
{
    /// <summary>
    /// Instance logger. "Populate" also hands the entry on as a tracked event.
    /// </summary>
    public interface ILogger
    {
        void Log(LogMessage logMessage);

        void LogAndPopulate(string source, string message, IDictionary<string, string> properties = null, string caller = null);

        void LogAndPopulate(LogMessage logMessage, IDictionary<string, string> properties = null, string caller = null);
    }
}
