// Stand-in for Mono.Android's Android.OS (Build values, Bundle, Environment folders, Vibrator), Android.Manifest
// permission names, Android.Provider.Settings and Android.Preferences.PreferenceManager. Build values are
// settable so a host or test can play another device; the vibrator records what it was asked to do.
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33
    }

    public static class Build
    {
        /// <summary>Stand-in control: the device maker and model.</summary>
        public static string Manufacturer { get; set; } = "StandIn";
        public static string Model { get; set; } = "Host";

        public static class VERSION
        {
            /// <summary>Stand-in control: the Android version the device runs.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
            public static string Release { get; set; } = "13";
        }
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void PutString(string key, string value) => _values[key] = value;
        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value : null;
    }

    public static class Environment
    {
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(Path.Combine(Android.App.Application.DataFolder, "storage", type));
        }
    }

    public class Vibrator : Java.Lang.Object
    {
        /// <summary>Stand-in record: the last pattern, its repeat index, and whether it is still vibrating.</summary>
        public long[] Pattern { get; private set; }
        public int Repeat { get; private set; }
        public Android.Media.AudioAttributes Attributes { get; private set; }
        public bool IsVibrating { get; private set; }

        public void Vibrate(long[] pattern, int repeat, Android.Media.AudioAttributes attributes)
        {
            Pattern = pattern;
            Repeat = repeat;
            Attributes = attributes;
            // A repeat index of -1 plays the pattern once; the stand-in takes no time for it.
            IsVibrating = repeat >= 0;
        }

        public void Cancel() => IsVibrating = false;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ActivityRecognition = "android.permission.ACTIVITY_RECOGNITION";
            public const string Camera = "android.permission.CAMERA";
            public const string GetAccounts = "android.permission.GET_ACCOUNTS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>The app's default preferences file, "&lt;package&gt;_preferences", under the data folder.</summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }
    }
}
