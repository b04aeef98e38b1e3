using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// The app's static log. Every message goes to <see cref="Store"/> and to each added output.
    /// </summary>
    public static class Log
    {
        private static readonly object OutputsLock = new object();
        private static readonly List<IOutput> Outputs = new List<IOutput>();

        public static LogStore Store { get; } = new LogStore();

        public static void AddOutput(IOutput output)
        {
            lock (OutputsLock)
            {
                if (output != null && !Outputs.Contains(output))
                {
                    Outputs.Add(output);
                }
            }
        }

        public static void RemoveOutput(IOutput output)
        {
            lock (OutputsLock)
            {
                Outputs.Remove(output);
            }
        }

        public static void Message(string message, string tag = null, LogChannels channel = LogChannels.MainTraceChannels)
        {
            Write(new LogMessage(message, LogMessageType.Message.ToString(), tag, channel));
        }

        public static void Warning(string message, string tag = null, LogChannels channel = LogChannels.MainTraceChannels)
        {
            Write(new LogMessage(message, LogMessageType.Warning.ToString(), tag, channel));
        }

        public static void Error(string message, string tag = null, LogChannels channel = LogChannels.MainTraceChannels)
        {
            Write(new LogMessage(message, LogMessageType.Error.ToString(), tag, channel));
        }

        public static void Exception(Exception exception, string message = null, LogChannels channel = LogChannels.MainTraceChannels, string tag = null)
        {
            var content = string.IsNullOrEmpty(message) ? exception?.ToString() : $"{message}: {exception}";
            Write(new LogMessage(content, LogMessageType.Exception.ToString(), tag, channel));
        }

        private static void Write(LogMessage message)
        {
            Store.Write(message);

            IOutput[] outputs;
            lock (OutputsLock)
            {
                outputs = Outputs.ToArray();
            }

            foreach (var output in outputs)
            {
                try
                {
                    output.Write(message);
                }
                catch (System.Exception)
                {
                    // A failing sink must not break the code that logs.
                }
            }
        }
    }
}
