/*
 * Presents the application log as a list of LogEntry items and lets the user clear, export or
 * reset it, or filter it by text or by the test-automation message type. Each view path reads all
 * messages from ILogHelper and passes them to FillLogEntriesFromLogMessages. That method builds
 * entries with the ILogEntryConfigurator, drops invisible ones and replaces Entries with a new
 * collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using FoundationUI.Core.Logging;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Configuration;
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.ViewModel
{
    public class LogViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Passed to every LogEntry created here.
        /// </summary>
        private readonly ILogEntryConfigurator _logEntryConfigurator;
        
        private ObservableCollection<LogEntry> _entries;
        private string _title;
        
        private ICommand _clearCommand;
        private ICommand _filterTestAutomationLogsCommand;
        private ICommand _exportCommand;
        private string _filterContent;
        private readonly ILogHelper _logHelper;

        public ObservableCollection<LogEntry> Entries
        {
            get
            {
                return _entries;
            }
            set
            {
                SetValue(ref _entries, value);
            }
        }
        
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                SetValue(ref _title, value);
            }
        }

        public ICommand ClearCommand
        {
            get
            {
                return _clearCommand;
            }
            set
            {
                SetValue(ref _clearCommand, value);
            }
        }

        public ICommand FilterTestAutomationLogsCommand
        {
            get
            {
                return _filterTestAutomationLogsCommand;
            }
            set
            {
                SetValue(ref _filterTestAutomationLogsCommand, value);
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                return _exportCommand;
            }
            set
            {
                SetValue(ref _exportCommand, value);
            }
        }

        /// <summary>
        /// Get-only, so they are assigned once in the constructor.
        /// </summary>
        public ICommand FilterCommand { get; }

        public ICommand ResetCommand { get; }

        public string FilterContent
        {
            get
            {
                return _filterContent;
            }
            set
            {
                SetValue(ref _filterContent, value);
            }
        }

        public LogViewModel(ICommandFactoryService commandFactoryService, 
                            ILogEntryConfigurator logEntryConfigurator,
                            ILogHelper logHelper)
        {
            _logHelper = logHelper;
            var commandFactory = commandFactoryService;
            _logEntryConfigurator = logEntryConfigurator;

            Title = "Log";

            // Assigned before loading so Entries is non-null even if the helper returns no message
            // list.
            Entries = new ObservableCollection<LogEntry>();
            LoadEntries();

            // Commands are created after the first load; Reset reuses LoadEntries, which ignores
            // FilterContent.
            ClearCommand = commandFactory.Create(ClearLogEntries);
            ExportCommand = commandFactory.Create(ExportLog);
            FilterCommand = commandFactory.Create(FilterLogEntries);
            ResetCommand = commandFactory.Create(LoadEntries);

            FilterTestAutomationLogsCommand = commandFactory.Create(FilterTestAutomationEntries);
        }

        private void FilterTestAutomationEntries()
        {
            FilterByLogType(LogMessageType.TestAutomation);
        }
        
        private void FilterLogEntries()
        {
            var logMessages = _logHelper.GetLogMessagesFromLog();

            // Null or empty filter text shows every message, the same as Reset.
            if(string.IsNullOrEmpty(FilterContent))
            {
                FillLogEntriesFromLogMessages(logMessages);
                return;
            }

            // string.Contains is ordinal and case-sensitive, so the filter "err" does not match
            // "Error".
            var logMessagesThatMatchTheFilterContent = logMessages?.Where(message => message.Content.Contains(FilterContent))
                                                                  .ToList();

            FillLogEntriesFromLogMessages(logMessagesThatMatchTheFilterContent);
        }

        private void ClearLogEntries()
        {
            _logHelper.Clear();
            // Reloads so the view reflects the cleared log instead of removing items from the
            // collection directly.
            LoadEntries();
        }

        private void ExportLog()
        {
            _logHelper.Export();
        }

        private void FilterByLogType(LogMessageType type)
        {
            // Compares the message's Type string with the enum member's name, so TestAutomation
            // matches only a Type of exactly "TestAutomation".
            var filteredLogMessages = _logHelper.GetLogMessagesFromLog()?.Where(x => x.Type.Equals(type.ToString()));

            FillLogEntriesFromLogMessages(filteredLogMessages);
        }

        private void FillLogEntriesFromLogMessages(IEnumerable<LogMessage> logMessages)
        {
            // A null message list leaves the previous Entries in place rather than emptying them.
            if (logMessages == null)
            {
                return;
            }
            
            var sortedLogEntries = new HashSet<LogEntry>();
            // Messages are visited newest first; the entries are gathered in a HashSet, which
            // keeps only one of any entries LogEntry treats as equal.
            var sortedLogMessages = logMessages.OrderByDescending(e => e.Timestamp);

            foreach (var entry in sortedLogMessages)
            {
                var logEntry = new LogEntry(entry, _logEntryConfigurator);

                if(!logEntry.IsVisible)
                {
                    continue;
                }
                
                sortedLogEntries.Add(logEntry);
            }

            // Replacing the whole collection raises one change for Entries instead of per-item
            // collection events.
            Entries = new ObservableCollection<LogEntry>(sortedLogEntries);
        }

        private void LoadEntries()
        {
            var logMessages = _logHelper.GetLogMessagesFromLog();
            FillLogEntriesFromLogMessages(logMessages);
        }
    }
}
