/*
 * Reads an embedded resource as text. ReadFile rejects a blank path, then GetContentAsString opens
 * the manifest resource stream from the given assembly or, when none is passed, from the assembly
 * of this instance's runtime type. A missing or zero-length resource yields null. Any exception is
 * logged and yields an empty string. Otherwise the whole stream is read to a string.
 */
using System;
using System.IO;
using System.Reflection;

namespace VideoCall.Core.Services
{
    public class FileService : IFileService
    {
        private readonly IVideoCallLogger _videoCallLogger;

        public FileService(IVideoCallLogger videoCallLogger)
        {
            _videoCallLogger = videoCallLogger;
        }

        public string ReadFile(string filePath, Assembly assembly = null)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                // A blank path returns null before any assembly lookup, so callers get null for
                // both a blank path and a missing resource.
                return null;
            }

            return GetContentAsString(filePath, assembly);
        }

        private string GetContentAsString(string filePath, Assembly assembly)
        {
            // Stays empty when an exception is thrown, so a failed read returns an empty string
            // rather than null.
            string content = string.Empty;
            Stream stream = null;

            try
            {
                stream = GetResourceStream(filePath, assembly);
                
                if (StreamContainsNoData(stream))
                {
                    return null;
                }

                content = GetContentAsString(stream);
            }
            catch (Exception exception)
            {
                Log(exception);
            }
            finally
            {
                stream?.Dispose();
            }

            return content;
        }

        private bool StreamContainsNoData(Stream stream)
        {
            // GetManifestResourceStream returns null when no resource has that name, and Length is
            // then never read.
            return stream == null || stream.Length == 0;
        }

        private string GetContentAsString(Stream stream)
        {
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return streamReader.ReadToEnd();
            }
        }

        private Stream GetResourceStream(string filePath, Assembly assembly)
        {
            if (assembly == null)
            {
                assembly = GetAssembly();
            }

            return assembly.GetManifestResourceStream(filePath);
        }

        private Assembly GetAssembly()
        {
            return GetType().GetTypeInfo().Assembly;
        }

        private void Log(Exception exception)
        {
            _videoCallLogger.Error("Unable to read video call config files");
            _videoCallLogger.Exception(exception, "Exception occurred");
        }
    }
}
