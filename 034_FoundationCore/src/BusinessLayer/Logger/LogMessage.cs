using System;

namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// One entry of the log, as <see cref="Log"/> hands it to the outputs.
    /// </summary>
    public class LogMessage
    {
        // Set for a message made from a ready-made line (e.g. an encrypted one): ToString gives it back unchanged.
        private readonly string _line;

        public LogMessage(string content, string type, string tag = null, LogChannels channel = LogChannels.MainTraceChannels)
        {
            Content = content;
            Type = type;
            Tag = tag;
            Channel = channel;
            Timestamp = DateTime.Now;
        }

        private LogMessage(string line) : this(line, LogMessageType.Message.ToString())
        {
            _line = line;
        }

        public string Content { get; }

        /// <summary>
        /// Name of a <see cref="LogMessageType"/> member.
        /// </summary>
        public string Type { get; }

        public string Tag { get; }

        public LogChannels Channel { get; }

        public DateTime Timestamp { get; }

        public static explicit operator LogMessage(string line)
        {
            return new LogMessage(line);
        }

        public override string ToString()
        {
            if (_line != null)
            {
                return _line;
            }

            var tag = string.IsNullOrEmpty(Tag) ? "" : $" [{Tag}]";
            return $"{Timestamp:yyyy-MM-dd HH:mm:ss.fff} {Type}{tag}: {Content}";
        }
    }
}
