// Stand-in for the Microsoft.AppCenter.Crashes package: handled errors are kept in memory
// (readable through TrackedErrors) when App Center was started with Crashes and Crashes is enabled.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static readonly object Lock = new object();
        private static readonly List<TrackedItem> Errors = new List<TrackedItem>();
        private static bool _enabled = true;

        public static IReadOnlyList<TrackedItem> TrackedErrors
        {
            get
            {
                lock (Lock)
                {
                    return Errors.ToArray();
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

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            lock (Lock)
            {
                if (_enabled && AppCenter.IsStarted(typeof(Crashes)))
                {
                    Errors.Add(new TrackedItem(exception?.GetType().Name, exception, properties));
                }
            }
        }

        internal static void ResetState()
        {
            lock (Lock)
            {
                Errors.Clear();
                _enabled = true;
            }
        }
    }
}
