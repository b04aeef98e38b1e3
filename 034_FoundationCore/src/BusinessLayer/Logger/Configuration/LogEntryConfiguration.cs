namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    /// <summary>
    /// A log category (the <see cref="LogMessage.Type"/> it covers) that is shown only once its
    /// key was entered, unless all keys count as entered by default.
    /// </summary>
    public class LogEntryConfiguration
    {
        public LogEntryConfiguration(string logType, string key, bool useAllKeysAsDefault)
        {
            LogType = logType;
            Key = key;
            UseAllKeysAsDefault = useAllKeysAsDefault;
        }

        public string LogType { get; }

        public string Key { get; }

        public bool UseAllKeysAsDefault { get; }
    }
}
