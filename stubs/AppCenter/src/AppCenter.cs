// Stand-in for the Microsoft.AppCenter package (App Center SDK core): Start with an app secret and
// the services to run. No data leaves the process; the services keep what was tracked in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly object Lock = new object();
        private static readonly HashSet<Type> StartedServices = new HashSet<Type>();

        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrEmpty(appSecret))
            {
                return;
            }

            lock (Lock)
            {
                Configured = true;
                foreach (var service in services ?? Array.Empty<Type>())
                {
                    StartedServices.Add(service);
                }
            }
        }

        internal static bool IsStarted(Type service)
        {
            lock (Lock)
            {
                return Configured && StartedServices.Contains(service);
            }
        }

        /// <summary>Stand-in control: back to "never started", nothing tracked, all services enabled.</summary>
        public static void Reset()
        {
            lock (Lock)
            {
                Configured = false;
                StartedServices.Clear();
            }

            Analytics.Analytics.ResetState();
            Crashes.Crashes.ResetState();
        }
    }

    /// <summary>What a service kept: the event name or error, and its properties.</summary>
    public class TrackedItem
    {
        internal TrackedItem(string name, Exception error, IDictionary<string, string> properties)
        {
            Name = name;
            Error = error;
            Properties = properties == null
                ? new Dictionary<string, string>()
                : properties.ToDictionary(p => p.Key, p => p.Value);
        }

        public string Name { get; }

        public Exception Error { get; }

        public IReadOnlyDictionary<string, string> Properties { get; }
    }
}
