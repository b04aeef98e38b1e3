using System.Reflection;

namespace VideoCall.Core.Services
{
    public interface IFileService
    {
        /// <summary>
        /// Reads an embedded text resource of the given assembly (default: VideoCall.Core).
        /// </summary>
        string ReadFile(string filePath, Assembly assembly = null);
    }
}
