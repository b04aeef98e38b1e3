using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Utilities;
using Xunit;
using AndroidConnectivity = Android.Net.ConnectivityManager;

namespace Android.Tests
{
    public class FoundationDroidTests
    {
        private static AndroidConnectivity Network => (AndroidConnectivity)Application.Context.GetSystemService(Context.ConnectivityService);

        [Fact]
        public void Connectivity_EachSubscriberGetsChangesUntilItUnregisters()
        {
            var manager = Platform.Locator.Resolve<IConnectivityManager>();
            var first = new List<ConnectivityState>();
            var second = new List<ConnectivityState>();
            Action<ConnectivityState> firstCallback = first.Add;
            Action<ConnectivityState> secondCallback = second.Add;

            manager.RegisterForStateChange(firstCallback);
            manager.RegisterForStateChange(secondCallback);
            Network.SetConnected(false);
            Assert.False(manager.IsInternetConnected());
            manager.UnregisterFromStateChange(firstCallback);
            Network.SetConnected(true);
            manager.UnregisterFromStateChange(secondCallback);
            manager.UnregisterFromStateChange(secondCallback);

            Assert.Equal(new[] { ConnectivityState.Connected, ConnectivityState.NotConnected }, first);
            Assert.Equal(new[] { ConnectivityState.Connected, ConnectivityState.NotConnected, ConnectivityState.Connected }, second);
            Assert.True(manager.IsInternetConnected());
            Assert.Equal(ConnectivityState.Connected, manager.CurrentConnectionState);
        }

        [Theory]
        [InlineData(PermissionType.CAMERA, true, false, PermissionStatus.Granted)]
        [InlineData(PermissionType.PERMISSIONS_CATEGORY_MICROPHONE, false, false, PermissionStatus.Denied)]
        [InlineData(PermissionType.PERMISSIONS_CATEGORY_PHONE, false, true, PermissionStatus.Denied)]
        public async Task Permission_RequestEndsWithTheUsersAnswer(PermissionType type, bool grant, bool doNotAskAgain, PermissionStatus expected)
        {
            var manager = Platform.Locator.Resolve<IPermissionManager>();
            Activity.PermissionAnswer = null;
            try
            {
                var request = manager.RequestPermissionAsync(type, CancellationToken.None);
                Assert.False(request.IsCompleted);
                Platform.Activity.AnswerPermissionRequest(grant, doNotAskAgain);
                var result = await request;

                Assert.Equal(expected, result.Status);
                Assert.Equal(expected, manager.GetPermissionStatus(type));
                if (!grant)
                    Assert.Equal(doNotAskAgain, result.UserSelectedDoNotAskAgain);
            }
            finally
            {
                Activity.PermissionAnswer = permission => true;
            }
        }

        [Fact]
        public async Task Permission_UnansweredRequestIsRestrictedOnCancel_StorageNeedsBothPermissions()
        {
            var manager = Platform.Locator.Resolve<IPermissionManager>();
            Activity.PermissionAnswer = null;
            try
            {
                using var cancellation = new CancellationTokenSource(50);
                var result = await manager.RequestPermissionAsync(PermissionType.PERMISSIONS_CATEGORY_LOCATION, cancellation.Token);
                Assert.Equal(PermissionStatus.Restricted, result.Status);

                Context.GrantedPermissions.Add(Android.Manifest.Permission.ReadExternalStorage);
                Assert.Equal(PermissionStatus.Denied, manager.GetPermissionStatus(PermissionType.PERMISSIONS_CATEGORY_STORAGE));
            }
            finally
            {
                Activity.PermissionAnswer = permission => true;
            }
        }

        [Fact]
        public void SharedPreference_ValuesRoundTripThroughThePreferencesFile()
        {
            var preferences = Platform.Locator.Resolve<ISharedPreference>();

            preferences.SetInteger("int", 42);
            preferences.SetBoolean("bool", true);
            preferences.SetStringList("list", new List<string> { "a", "b", "c" });
            preferences.SetByteArray("bytes", new byte[] { 1, 2, 255 });
            preferences.SetString("text", "hello");
            preferences.ClearValue("text");

            Assert.Equal(42, preferences.GetInteger("int"));
            Assert.Equal(0, preferences.GetInteger("missing"));
            Assert.True(preferences.GetBoolean("bool"));
            Assert.Equal(new[] { "a", "b", "c" }, preferences.GetStringList("list"));
            Assert.Empty(preferences.GetStringList("missing"));
            Assert.Equal(new byte[] { 1, 2, 255 }, preferences.GetByteArray("bytes"));
            Assert.Equal(string.Empty, preferences.GetString("text"));
            var file = Path.Combine(Application.DataFolder, "shared_prefs", Application.AppPackageName + "_preferences.json");
            Assert.Contains("{\\u00221\\u0022:\\u0022a\\u0022", File.ReadAllText(file));
        }

        [Fact]
        public async Task Timer_FiresOnceAfterTimeout_StopPreventsIt_RestartReusesCallback()
        {
            var timer = Platform.Locator.Resolve<Foundation.Core.BusinessLayer.Utilities.ITimer>();
            var fired = 0;
            var firedOnce = new TaskCompletionSource<bool>();
            timer.StartTimer(30, () => { Interlocked.Increment(ref fired); firedOnce.TrySetResult(true); });
            Assert.True(timer.IsTimerRunning());
            await firedOnce.Task.WaitAsync(TimeSpan.FromSeconds(5));
            await Task.Delay(100);
            Assert.Equal(1, fired);
            Assert.False(timer.IsTimerRunning());

            timer.RestartTimer(30);
            timer.StopTimer();
            await Task.Delay(100);
            Assert.Equal(1, fired);

            timer.RestartTimer(30);
            await Task.Delay(300);
            Assert.Equal(2, fired);
        }

        [Fact]
        public void LocalNotification_ScheduleShowsOneNotification_ClearRemovesIt()
        {
            var manager = Platform.Locator.Resolve<ILocalNotificationManager>();
            var system = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);

            manager.ClearAllNotifications(out var clearedBefore);
            manager.ScheduleLocalNotification(new LocalNotificationArgs
            {
                Title = "Title", BodyText = "Body", Payload = new Dictionary<string, string> { { "k", "v" } }
            }, out var sent);

            Assert.Equal("Notification cleared!", clearedBefore);
            Assert.Equal("Notification sent!", sent);
            var notification = system.Posted[1];
            Assert.Equal("Title", notification.Title);
            Assert.Equal("{\"k\":\"v\"}", notification.ContentIntent.Intent.GetStringExtra("payload"));
            Assert.Contains(system.NotificationChannels, c => c.Id == notification.ChannelId);

            manager.ClearAllNotifications(out _);
            Assert.Empty(system.Posted);
        }
    }
}
