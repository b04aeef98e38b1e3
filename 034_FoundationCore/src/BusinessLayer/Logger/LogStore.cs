using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Keeps the messages written through <see cref="Log"/> in memory (the newest
    /// <see cref="Capacity"/>), so the log screen can list, filter and clear them.
    /// </summary>
    public class LogStore : IOutput
    {
        public const int Capacity = 5000;

        private readonly object _lock = new object();
        private readonly LinkedList<LogMessage> _messages = new LinkedList<LogMessage>();

        public void Write(LogMessage message)
        {
            lock (_lock)
            {
                _messages.AddLast(message);
                if (_messages.Count > Capacity)
                {
                    _messages.RemoveFirst();
                }
            }
        }

        public IList<LogMessage> GetLogMessages()
        {
            lock (_lock)
            {
                return new List<LogMessage>(_messages);
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _messages.Clear();
            }
        }
    }
}
