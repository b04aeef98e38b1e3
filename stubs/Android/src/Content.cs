// Stand-in for Mono.Android's Android.Content (Context, Intent, shared preferences, dialogs), Android.Content.PM
// (permissions, package manager) and Android.Content.Res. System services are one set per process; granted
// permissions and shared preferences are kept by the stand-in (preferences in a file under the app's data folder,
// see Android.App.Application.DataFolder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AudioService = "audio";
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";
        public const string VibratorService = "vibrator";
        public const string WindowService = "window";

        private static readonly Dictionary<string, Java.Lang.Object> Services = new Dictionary<string, Java.Lang.Object>();
        private static readonly HashSet<string> Granted = new HashSet<string>();

        /// <summary>Stand-in control: the permissions the (simulated) user has granted to the app.</summary>
        public static ISet<string> GrantedPermissions => Granted;

        public virtual Context ApplicationContext => Application.Context;

        public virtual string PackageName => Application.AppPackageName;

        public PackageManager PackageManager { get; } = new PackageManager();

        public Resources Resources => Resources.System;

        public Java.Lang.Object GetSystemService(string name)
        {
            lock (Services)
            {
                if (!Services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        AudioService => new Android.Media.AudioManager(),
                        NotificationService => new NotificationManager(),
                        ConnectivityService => new Android.Net.ConnectivityManager(),
                        VibratorService => new Android.OS.Vibrator(),
                        WindowService => new Android.Views.WindowManager(),
                        _ => null
                    };
                    if (service != null)
                        Services[name] = service;
                }
                return service;
            }
        }

        public Permission CheckSelfPermission(string permission)
        {
            lock (Granted)
                return Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        public Java.IO.File GetExternalFilesDir(string type)
        {
            var path = Path.Combine(Application.DataFolder, "storage", "Android", "data", PackageName, "files");
            if (type != null)
                path = Path.Combine(path, type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(Path.Combine(Application.DataFolder, "shared_prefs", name + ".json"));
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x4000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        private readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Java.Lang.Class type)
        {
            ComponentClass = type;
        }

        public Java.Lang.Class ComponentClass { get; }
        public ActivityFlags Flags { get; private set; }
        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => _extras.TryGetValue(name, out var value) ? value : null;

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }
    }

    public interface ISharedPreferences
    {
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        void Apply();
        bool Commit();
    }

    /// <summary>One preferences file: values kept in memory and written as JSON on each Apply/Commit.</summary>
    internal class SharedPreferences : ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> Opened = new Dictionary<string, SharedPreferences>();
        private readonly string _file;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        private SharedPreferences(string file)
        {
            _file = file;
            if (!File.Exists(file))
                return;
            foreach (var property in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
            {
                var element = property.Value;
                _values[property.Name] = element.ValueKind switch
                {
                    JsonValueKind.Number => element.GetInt32(),
                    JsonValueKind.True => true,
                    JsonValueKind.False => false,
                    _ => element.GetString()
                };
            }
        }

        internal static SharedPreferences Open(string file)
        {
            lock (Opened)
            {
                if (!Opened.TryGetValue(file, out var preferences))
                    Opened[file] = preferences = new SharedPreferences(file);
                return preferences;
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
                return _values.ContainsKey(key);
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public int GetInt(string key, int defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                if (!_values.TryGetValue(key, out var value))
                    return defValue;
                if (value is T typed)
                    return typed;
                throw new InvalidCastException($"{value?.GetType().Name} cannot be cast to {typeof(T).Name}");
            }
        }

        private void Write(Dictionary<string, object> changes)
        {
            lock (_values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                        _values.Remove(change.Key);
                    else
                        _values[change.Key] = change.Value;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(_file)!);
                File.WriteAllText(_file, JsonSerializer.Serialize(_values));
            }
        }

        private class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences _preferences;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            public Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _changes[key] = value;
                return this;
            }

            public void Apply() => _preferences.Write(_changes);

            public bool Commit()
            {
                _preferences.Write(_changes);
                return true;
            }
        }
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Granted = 0,
        Denied = -1
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Application.AppPackageName)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = Application.AppVersionName };
        }

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = Android.Util.DisplayMetrics.Screen();
    }

    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(int defaultColor)
        {
            DefaultColor = defaultColor;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList((int)color);
    }
}
