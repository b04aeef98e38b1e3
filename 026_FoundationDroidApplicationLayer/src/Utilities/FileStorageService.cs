/*
 * Stores, reads and lists text files. It uses the app's Personal folder by default and a download
 * location chosen by Android version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities;

namespace Foundation.Droid.ApplicationLayer.Utilities
{
    public class FileStorageService : IFileStorageService
    {
        public void StoreText(string fileName, string text, string? path = null)
        {
            // When path is null, the Personal special folder is used.
            var applicationFolders = path ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var applicationFile = Path.Combine(applicationFolders, fileName);
            File.WriteAllText(applicationFile, text);
        }

        public void StoreTextToDownloadFolder(string fileName, string text)
        {
            // The download location comes from GetExternalStoragePath and may be an empty string.
            StoreText(fileName, text, GetExternalStoragePath());
        }

        public string ReadText(string fileName)
        {
            // Reads always use the Personal folder, so text stored with StoreTextToDownloadFolder
            // is not found here.
            var applicationFolders = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var applicationFile = Path.Combine(applicationFolders, fileName);
            return File.ReadAllText(applicationFile);
        }

        public IEnumerable<string> ReadLines(string fileName)
        {
            var applicationFolders = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var applicationFile = Path.Combine(applicationFolders, fileName);
            return File.ReadLines(applicationFile);
        }

        public IList<string> GetAllFilesInSpecialFolder(string? path = null)
        {
            var applicationFolders = path ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The result is the array from Directory.GetFiles, which is fixed size, so adding to
            // or removing from the list throws.
            return Directory.GetFiles(applicationFolders);
        }
        
        public IList<string> GetAllFilesInDownloadFolder()
        {
            var applicationFolders = GetExternalStoragePath();
            return GetAllFilesInSpecialFolder(applicationFolders);
        }

        private static string GetExternalStoragePath()
        {
            string filePath;
            // Above Android 10 (API 29), the app-specific Documents directory is used; on Android
            // 10 and below, the public Downloads directory is used.
            if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.Q) //Q is Android 10
            {
                filePath = Android.App.Application.Context
                               .GetExternalFilesDir(Android.OS.Environment.DirectoryDocuments)?.AbsolutePath
                           ?? string.Empty;
            }
            else
            {
                filePath = Android.OS.Environment
                               .GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads)
                               ?.AbsolutePath
                           ?? string.Empty;
            }

            // An unresolved path is logged and returned as an empty string, and Path.Combine then
            // yields just the file name.
            if (filePath == string.Empty)
            {
                Log.Warning("Path for files in download folder could not be resolved!");
            }

            return filePath;
        }
    }
}
