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

        /// <summary>Past the onboarding, to the debug list.</summary>
        public static HostSession StartAtDebugList()
        {
            var app = Start();
            app.Run("tap TA-OnboardingSkip");
            app.Run("tap DebugMenuItem");
            return app;
        }

        /// <summary>The phone's network, as the connectivity service reports it to the app.</summary>
        public static void Network(bool connected)
        {
            var connectivity = (Android.Net.ConnectivityManager)Android.App.Application.Context
                .GetSystemService(Android.Content.Context.ConnectivityService);
            connectivity.SetConnected(connected);
        }

        public static string NewDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
