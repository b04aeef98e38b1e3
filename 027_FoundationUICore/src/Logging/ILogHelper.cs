using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Logger;

namespace FoundationUI.Core.Logging
{
    /// <summary>
    /// Access to the kept log for the log screen.
    /// </summary>
    public interface ILogHelper
    {
        IEnumerable<LogMessage> GetLogMessagesFromLog();

        void Clear();

        void Export();
    }
}
