namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Kind of a log message; <see cref="LogMessage.Type"/> holds its name.
    /// </summary>
    public enum LogMessageType
    {
        Message,
        Warning,
        Error,
        Exception,
        TestAutomation
    }
}
