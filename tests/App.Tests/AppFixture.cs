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
            // No test reaches the addresses the code names: unless a test points the app at a backend
            // replacement, calls go to a closed loopback port.
            if (Environment.GetEnvironmentVariable("HEARINGAPP_BACKEND_URL") == null)
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", "http://127.0.0.1:1");
            }

            return HostSession.Start(dataFolder ?? NewDataFolder());
        }

        /// <summary>Past the onboarding to the wellbeing main menu, the drawer's section.</summary>
        public static HostSession StartAtMainMenu()
        {
            var app = Start();
            app.Run("tap TA-OnboardingSkip");
            app.Run("tap WellbeingMenuItem");
            return app;
        }

        /// <summary>To the debug list, through the physical dashboard's hidden debug menu (five taps on "Today").</summary>
        public static HostSession StartAtDebugList()
        {
            var app = StartAtMainMenu();
            app.Run("tap Moderate");
            for (var tap = 0; tap < 5; tap++)
            {
                app.Run("tap TA-TodayLabel");
            }
            app.Run("tap DeviceInteractionDebugPage");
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
