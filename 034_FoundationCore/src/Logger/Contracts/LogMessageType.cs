namespace Logger.Contracts
{
    public enum LogMessageType
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error
    }
}
