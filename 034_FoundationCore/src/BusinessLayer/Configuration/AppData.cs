using Android.App;
using Android.Content;

namespace Foundation.Core.BusinessLayer.Configuration
{
    /// <summary>
    /// The Android objects the platform services work with. The program's start (MainActivity)
    /// sets them before anything else runs.
    /// </summary>
    public static class AppData
    {
        public static Context ApplicationContext { get; set; }

        public static Activity ActivityContext { get; set; }

        /// <summary>
        /// Resource id of the app icon, used for notifications.
        /// </summary>
        public static int AppIcon { get; set; }
    }
}
