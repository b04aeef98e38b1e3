// Stand-in for AndroidX.Core (Xamarin.AndroidX.Core): NotificationCompat.Builder builds an Android.App.Notification
// from the values given; PermissionChecker answers from the permissions granted to the app.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public class Style : Java.Lang.Object
        {
            internal virtual void Apply(Notification notification)
            {
            }
        }

        public class BigTextStyle : Style
        {
            private string _bigText;

            public BigTextStyle BigText(string cs)
            {
                _bigText = cs;
                return this;
            }

            internal override void Apply(Notification notification) => notification.BigText = _bigText;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();
            private Style _style;

            public Builder(Context context)
            {
            }

            public Builder SetContentTitle(string title) => Set(() => _notification.Title = title);
            public Builder SetContentText(string text) => Set(() => _notification.Text = text);
            public Builder SetAutoCancel(bool autoCancel) => Set(() => _notification.AutoCancel = autoCancel);
            public Builder SetSound(Android.Net.Uri sound) => Set(() => _notification.Sound = sound);
            public Builder SetContentIntent(PendingIntent intent) => Set(() => _notification.ContentIntent = intent);
            public Builder SetWhen(long when) => Set(() => _notification.When = when);
            public Builder SetOnlyAlertOnce(bool onlyAlertOnce) => Set(() => _notification.OnlyAlertOnce = onlyAlertOnce);
            public Builder SetPriority(int priority) => Set(() => _notification.Priority = priority);
            public Builder SetSmallIcon(int icon) => Set(() => _notification.SmallIcon = icon);
            public Builder SetChannelId(string channelId) => Set(() => _notification.ChannelId = channelId);
            public Builder SetStyle(Style style) => Set(() => _style = style);

            private Builder Set(System.Action set)
            {
                set();
                return this;
            }

            public Notification Build()
            {
                _style?.Apply(_notification);
                return _notification;
            }
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class PermissionChecker
    {
        public const int PermissionGranted = 0;
        public const int PermissionDenied = -1;

        public static int CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission) == Android.Content.PM.Permission.Granted ? PermissionGranted : PermissionDenied;
        }
    }
}
