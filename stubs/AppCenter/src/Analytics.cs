// Stand-in for the Microsoft.AppCenter.Analytics package: events are kept in memory (readable
// through TrackedEvents) and written to the console, Android's log, when App Center was started
// with Analytics and Analytics is enabled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static readonly object Lock = new object();
        private static readonly List<TrackedItem> Events = new List<TrackedItem>();
        private static bool _enabled = true;

        public static IReadOnlyList<TrackedItem> TrackedEvents
        {
            get
            {
                lock (Lock)
                {
                    return Events.ToArray();
                }
            }
        }

        public static Task SetEnabledAsync(bool enabled)
        {
            lock (Lock)
            {
                _enabled = enabled;
            }

            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync()
        {
            lock (Lock)
            {
                return Task.FromResult(_enabled);
            }
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            lock (Lock)
            {
                if (_enabled && AppCenter.IsStarted(typeof(Analytics)))
                {
                    Events.Add(new TrackedItem(name, null, properties));
                    Console.WriteLine($"[AppCenter] Analytics event: {name} {{{string.Join(", ", properties?.Select(p => $"{p.Key}={p.Value}") ?? Enumerable.Empty<string>())}}}");
                }
            }
        }

        internal static void ResetState()
        {
            lock (Lock)
            {
                Events.Clear();
                _enabled = true;
            }
        }
    }
}
