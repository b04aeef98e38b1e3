namespace Foundation.Core.BusinessLayer.Logger.Configuration
{
    /// <summary>
    /// Knows the configured log categories and which of them are shown.
    /// </summary>
    public interface ILogEntryConfigurator
    {
        void CreateEntry(LogEntryConfiguration configuration);

        /// <summary>
        /// Unlocks every category with this key; false if no category has it.
        /// </summary>
        bool EnterKey(string key);

        /// <summary>
        /// A type without a configured category is always shown.
        /// </summary>
        bool IsVisible(string logType);
    }
}
