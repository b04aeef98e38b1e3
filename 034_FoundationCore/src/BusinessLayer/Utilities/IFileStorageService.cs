using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Utilities
{
    public interface IFileStorageService
    {
        void StoreText(string fileName, string text, string path = null);

        void StoreTextToDownloadFolder(string fileName, string text);

        string ReadText(string fileName);

        IEnumerable<string> ReadLines(string fileName);

        IList<string> GetAllFilesInSpecialFolder(string path = null);

        IList<string> GetAllFilesInDownloadFolder();
    }
}
