namespace Logger.Contracts
{
    public class LogMessage
    {
        public LogMessage(string message, LogMessageType type) : this(message, null, type)
        {
        }

        public LogMessage(string message, string details, LogMessageType type)
        {
            Message = message;
            Details = details;
            Type = type;
        }

        public string Message { get; }

        public string Details { get; }

        public LogMessageType Type { get; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Details) ? Message : $"{Message} ({Details})";
        }
    }
}
