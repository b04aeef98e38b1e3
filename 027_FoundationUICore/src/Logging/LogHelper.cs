using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities;

namespace FoundationUI.Core.Logging
{
    /// <summary>
    /// Log screen access to the messages the static <see cref="Log"/> keeps; export writes them
    /// to the download folder.
    /// </summary>
    public class LogHelper : ILogHelper
    {
        public const string ExportFileName = "log.txt";

        private readonly IFileStorageService _fileStorageService;

        public LogHelper(IFileStorageService fileStorageService)
        {
            _fileStorageService = fileStorageService;
        }

        public IEnumerable<LogMessage> GetLogMessagesFromLog()
        {
            return Log.Store.GetLogMessages();
        }

        public void Clear()
        {
            Log.Store.Clear();
        }

        public void Export()
        {
            var lines = GetLogMessagesFromLog().Select(message => message.ToString());
            _fileStorageService.StoreTextToDownloadFolder(ExportFileName, string.Join("\n", lines));
        }
    }
}
