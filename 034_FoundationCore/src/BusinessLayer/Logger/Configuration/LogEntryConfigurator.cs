using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    public class LogEntryConfigurator : ILogEntryConfigurator
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, LogEntryConfiguration> _entries = new Dictionary<string, LogEntryConfiguration>();
        private readonly HashSet<string> _enteredKeys = new HashSet<string>();

        public void CreateEntry(LogEntryConfiguration configuration)
        {
            lock (_lock)
            {
                _entries[configuration.LogType] = configuration;
            }
        }

        public bool EnterKey(string key)
        {
            lock (_lock)
            {
                if (_entries.Values.All(e => e.Key != key))
                {
                    return false;
                }

                _enteredKeys.Add(key);
                return true;
            }
        }

        public bool IsVisible(string logType)
        {
            lock (_lock)
            {
                if (logType == null || !_entries.TryGetValue(logType, out var entry))
                {
                    return true;
                }

                return entry.UseAllKeysAsDefault || _enteredKeys.Contains(entry.Key);
            }
        }
    }
}
