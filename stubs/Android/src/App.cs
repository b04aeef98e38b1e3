// Stand-in for Mono.Android's Android.App: the application and activity (permission requests answered by a
// simulated user), notifications (the notification manager keeps what was posted), pending intents and alert
// dialogs (kept as plain objects; nothing is drawn).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : Context
    {
        private static readonly Lazy<Application> Instance = new Lazy<Application>(() => new Application());
        private static string _dataFolder;

        /// <summary>The application's context.</summary>
        public static Context Context => Instance.Value;

        public override Context ApplicationContext => this;

        /// <summary>
        /// Stand-in control: the app's data folder (preferences and files live below it). Set it before use;
        /// otherwise it is taken from the environment variable ANDROID_APP_DATA, else a folder in the temp folder.
        /// </summary>
        public static string DataFolder
        {
            get => _dataFolder ??= System.Environment.GetEnvironmentVariable("ANDROID_APP_DATA")
                                   ?? Path.Combine(Path.GetTempPath(), "android-app-data");
            set => _dataFolder = value;
        }

        /// <summary>Stand-in control: the package name and version the package manager reports.</summary>
        public static string AppPackageName { get; set; } = "app." + (Assembly.GetEntryAssembly()?.GetName().Name ?? "host").ToLowerInvariant();

        public static string AppVersionName { get; set; } = Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3) ?? "1.0.0";
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        private static readonly HashSet<string> Denied = new HashSet<string>();
        private static readonly HashSet<string> DoNotAskAgain = new HashSet<string>();

        /// <summary>
        /// Stand-in control: how the simulated user answers a permission dialog (true = allow). Null leaves the
        /// request pending until <see cref="AnswerPermissionRequest"/> is called.
        /// </summary>
        public static Func<string, bool> PermissionAnswer { get; set; } = permission => true;

        /// <summary>Stand-in control: the request shown to the user and not yet answered.</summary>
        public (string[] Permissions, int RequestCode)? PendingPermissionRequest { get; private set; }

        /// <summary>Stand-in record: intents started for a result, with their request codes.</summary>
        public IList<(Intent Intent, int RequestCode)> StartedForResult { get; } = new List<(Intent, int)>();

        public override Context ApplicationContext => Application.Context;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>Stand-in control: what Android does when it creates the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            PendingPermissionRequest = (permissions, requestCode);
            bool refusedForGood;
            lock (DoNotAskAgain)
                refusedForGood = permissions.Any(p => DoNotAskAgain.Contains(p) && CheckSelfPermission(p) != Permission.Granted);
            if (refusedForGood)
                AnswerPermissionRequest(false, true);
            else if (PermissionAnswer != null)
                AnswerPermissionRequest(permissions.All(PermissionAnswer));
        }

        /// <summary>Stand-in control: the user answers the pending permission dialog.</summary>
        public void AnswerPermissionRequest(bool grant, bool doNotAskAgain = false)
        {
            var request = PendingPermissionRequest ?? throw new InvalidOperationException("No permission request is pending.");
            PendingPermissionRequest = null;
            lock (GrantedPermissions)
            {
                foreach (var permission in request.Permissions)
                {
                    if (grant)
                    {
                        GrantedPermissions.Add(permission);
                        Denied.Remove(permission);
                        DoNotAskAgain.Remove(permission);
                    }
                    else
                    {
                        GrantedPermissions.Remove(permission);
                        Denied.Add(permission);
                        if (doNotAskAgain)
                            DoNotAskAgain.Add(permission);
                    }
                }
            }

            OnRequestPermissionsResult(request.RequestCode, request.Permissions,
                request.Permissions.Select(CheckSelfPermission).ToArray());
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            lock (GrantedPermissions)
                return Denied.Contains(permission) && !DoNotAskAgain.Contains(permission) && !GrantedPermissions.Contains(permission);
        }

        public void RunOnUiThread(Action action) => action();

        public void StartActivityForResult(Intent intent, int requestCode) => StartedForResult.Add((intent, requestCode));
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2
    }

    public enum InterruptionFilter
    {
        Unknown = 0,
        All = 1,
        Priority = 2,
        None = 3,
        Alarms = 4
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x8000000,
        Immutable = 0x4000000,
        Mutable = 0x2000000
    }

    public class PendingIntent : Java.Lang.Object
    {
        private PendingIntent(int requestCode, Intent intent, PendingIntentFlags flags)
        {
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // From Android 12 (API 31) a pending intent must say whether it is mutable.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.S && (flags & (PendingIntentFlags.Immutable | PendingIntentFlags.Mutable)) == 0)
                throw new Java.Lang.IllegalArgumentException("Targeting S+ (version 31 and above) requires that one of FLAG_IMMUTABLE or FLAG_MUTABLE be specified when creating a PendingIntent.");
            return new PendingIntent(requestCode, intent, flags);
        }
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string BigText { get; set; }
        public bool AutoCancel { get; set; }
        public Android.Net.Uri Sound { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public long When { get; set; }
        public bool OnlyAlertOnce { get; set; }
        public int Priority { get; set; }
        public int SmallIcon { get; set; }
        public string ChannelId { get; set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        private long[] _vibrationPattern;
        private bool _lights;

        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public int LightColor { get; set; }

        public void EnableLights(bool lights) => _lights = lights;
        public void SetVibrationPattern(long[] pattern) => _vibrationPattern = pattern;
    }

    public class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<int, Notification> _posted = new Dictionary<int, Notification>();
        private readonly List<NotificationChannel> _channels = new List<NotificationChannel>();

        /// <summary>Stand-in control for the do-not-disturb setting.</summary>
        public InterruptionFilter CurrentInterruptionFilter { get; set; } = InterruptionFilter.All;

        public IList<NotificationChannel> NotificationChannels
        {
            get { lock (_channels) return _channels.ToList(); }
        }

        /// <summary>Stand-in record: the notifications shown, by id.</summary>
        public IReadOnlyDictionary<int, Notification> Posted
        {
            get { lock (_posted) return new Dictionary<int, Notification>(_posted); }
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // Creating a channel whose id exists keeps the existing one.
            lock (_channels)
            {
                if (_channels.All(c => c.Id != channel.Id))
                    _channels.Add(channel);
            }
        }

        public void Notify(int id, Notification notification)
        {
            if (notification.SmallIcon == 0)
                throw new Java.Lang.IllegalArgumentException("Invalid notification (no valid small icon): " + notification.Title);
            lock (_posted)
                _posted[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (_posted)
                _posted.Remove(id);
        }

        public void CancelAll()
        {
            lock (_posted)
                _posted.Clear();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }

        public event EventHandler DismissEvent;

        public virtual void Show() => IsShowing = true;

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly View _view;
        private readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons;
        private readonly Dictionary<int, Button> _buttonViews = new Dictionary<int, Button>();

        private AlertDialog(Context context, View view, Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)> buttons) : base(context)
        {
            _view = view;
            _buttons = buttons;
        }

        public View View => _view;

        /// <summary>Builds the button bar as Android lays it out: neutral button, spacer, negative, positive.</summary>
        public override void Show()
        {
            if (_buttonViews.Count == 0)
            {
                var bar = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
                bar.AddView(CreateButton(DialogButtonType.Neutral));
                bar.AddView(new View(Context));
                bar.AddView(CreateButton(DialogButtonType.Negative));
                bar.AddView(CreateButton(DialogButtonType.Positive));
            }

            base.Show();
        }

        private Button CreateButton(DialogButtonType type)
        {
            var button = new Button(Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            };
            if (_buttons.TryGetValue(type, out var definition))
            {
                button.Text = definition.Text;
                button.Click += (s, e) =>
                {
                    definition.Handler?.Invoke(this, new DialogClickEventArgs((int)type));
                    Dismiss();
                };
            }
            else
            {
                button.Visibility = ViewStates.Gone;
            }

            _buttonViews[(int)type] = button;
            return button;
        }

        public Button GetButton(int whichButton) => _buttonViews.TryGetValue(whichButton, out var button) ? button : null;

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)> _buttons = new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();
            private View _view;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetView(View view)
            {
                _view = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[DialogButtonType.Positive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[DialogButtonType.Negative] = (text, handler);
                return this;
            }

            public AlertDialog Create() => new AlertDialog(_context, _view, new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>(_buttons));
        }
    }
}
