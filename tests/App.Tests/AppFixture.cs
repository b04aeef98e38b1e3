using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>Starts the program as the host does, on a fresh data folder.</summary>
    public static class Program
    {
        public static HostSession Start(string dataFolder = null)
        {
            return HostSession.Start(dataFolder ?? NewDataFolder());
        }

        public static string NewDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
