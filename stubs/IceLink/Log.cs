// Stand-in for FM.IceLink's logging (log providers registered with the SDK receive its log lines).
using System;
using System.Collections.Generic;

namespace FM.IceLink
{
    public enum LogLevel
    {
        Verbose = 1,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        None
    }

    public abstract class LogProvider
    {
        public LogLevel Level { get; set; } = LogLevel.Info;

        protected abstract void DoLog(LogLevel level, string tag, string message, Exception exception);

        internal void Write(LogLevel level, string tag, string message, Exception exception)
        {
            if (level >= Level && Level != LogLevel.None)
            {
                DoLog(level, tag, message, exception);
            }
        }
    }

    public static class Log
    {
        private static readonly List<LogProvider> _providers = new List<LogProvider>();

        public static void RegisterProvider(LogProvider provider)
        {
            lock (_providers)
            {
                if (!_providers.Contains(provider))
                {
                    _providers.Add(provider);
                }
            }
        }

        public static void UnregisterProvider(LogProvider provider)
        {
            lock (_providers)
            {
                _providers.Remove(provider);
            }
        }

        internal static void Write(LogLevel level, string tag, string message, Exception exception = null)
        {
            LogProvider[] providers;
            lock (_providers)
            {
                providers = _providers.ToArray();
            }

            foreach (var provider in providers)
            {
                provider.Write(level, tag, message, exception);
            }
        }
    }
}
