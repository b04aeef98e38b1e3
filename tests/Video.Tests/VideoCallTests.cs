using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Backend;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.Ui.MVVM;
using Microsoft.Extensions.Logging.Abstractions;
using VideoCall.Core.Models;
using VideoCall.Core.Services;
using VideoCall.IceLink;
using VideoCall.Services;
using VideoCall.Ui.ViewModels;
using Xunit;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace Video.Tests
{
    public class VideoCallTests
    {
        private class FakeAdapter : IVideoCallAdapter
        {
            public string BaseUrl;
            public string Token = "token-a";
            public int HcpDelayMs;
            public readonly List<string> Dialogs = new List<string>();
            public Action Accept;
#pragma warning disable 67
            public event Action OnBleHearingSystemCreated;
#pragma warning restore 67
            public async Task<HcpDetails> GetHcpDetailsAsync()
            {
                await Task.Delay(HcpDelayMs);
                return new HcpDetails { Name = "Dr. Test" };
            }
            public Task<string> GetAuthTokenAsync() => Task.FromResult(Token);
            public string GetVideoCallBaseUrl() => BaseUrl;
            public VideoCallBleModel GetVideoCallBleModel() => new VideoCallBleModel { PairingType = PairingType.None };
            public IBleHearingSystem GetBleHearingSystem() => null;
            public void RegisterBleSystemConnectionChanges() { }
            public void UnRegisterBleSystemConnectionChanges() { }
            public void ShowDialogBox(string title, string message, string accept, string cancel, Action acceptCallback)
            {
                Dialogs.Add(title);
                Accept = acceptCallback;
            }
            public string GetLocalizedString(string key) => "L:" + key;
        }

        private class Services
        {
            public readonly FakeAdapter Adapter = new FakeAdapter();
            public readonly VideoCallLogger Logger = new VideoCallLogger(NullLoggerProvider.Instance);
            public IVideoCallConfigurationService Configuration;
            public VideoCallBackendService Backend;
            public VideoCallDataPreparationService DataPreparation;

            public Services(string baseUrl, Action<VideoCallConfiguration> configure = null)
            {
                Adapter.BaseUrl = baseUrl;
                var serialization = new SerializationService();
                var configurationService = new VideoCallConfigurationService(new FileService(Logger), serialization);
                configure?.Invoke(configurationService.VideoCallConfiguration);
                Configuration = configurationService;
                Backend = new VideoCallBackendService(new HttpManager(serialization), Adapter, Logger, Configuration);
                DataPreparation = new VideoCallDataPreparationService(serialization, Logger, Configuration, Backend);
            }
        }

        private static async Task<BackendServer> StartBackend()
        {
            var server = new BackendServer();
            await server.StartAsync(0);
            return server;
        }

        [Fact]
        public async Task DebugScreenShowsTheVoipConfigurationTheBackendAnswers()
        {
            var server = await StartBackend();
            try
            {
                var services = new Services(server.BaseUrl);
                var viewModel = new VideoCallDebugViewModel(new FormsCommandFactoryService(null), services.Backend,
                    new IceLinkAdapter(new IceLinkLicenseManager(new FileService(services.Logger), services.Logger), services.Logger, new IceLinkLogProvider(services.Logger)));

                viewModel.GetCommand.Execute(null);

                for (var i = 0; i < 100 && viewModel.GetVideoCallConfigurationsText == null; i++)
                    await Task.Delay(50);
                var direct = await services.Backend.GetVoipConfigurationAsync(new VoipPayload());
                Assert.Equal(direct.ToString(), viewModel.GetVideoCallConfigurationsText);
                Assert.Contains(direct.DomainKey, viewModel.GetVideoCallConfigurationsText);

                services.Adapter.Token = "";
                await Assert.ThrowsAsync<AuthenticationException>(() => services.Backend.GetVoipConfigurationAsync(new VoipPayload()));
            }
            finally
            {
                await server.StopAsync();
            }
        }

        [Fact]
        public async Task CallIsPreparedAndTheJoinIsRefusedByTheLicence()
        {
            var server = await StartBackend();
            try
            {
                var services = new Services(server.BaseUrl);
                var licence = new IceLinkLicenseManager(new FileService(services.Logger), services.Logger);
                var iceLink = new IceLinkAdapter(licence, services.Logger, new IceLinkLogProvider(services.Logger));
                var channel = new VideoCallChannelPreparationService(services.Logger, services.DataPreparation, services.Configuration, iceLink);
                var states = new List<ConnectionState>();
                iceLink.ConnectionStateChanged += (_, state) => states.Add(state);

                await services.DataPreparation.StartPrepareVideoCallAsync("{\"sessionID\":\"s-1\",\"callType\":\"VIDEO\",\"callerName\":\"Test HCP\"}");
                Assert.Equal(PreparationStatus.Success, await services.DataPreparation.GetPrepareVideoCallResultAsync());

                var activity = new Android.App.Activity();
                var callArgs = services.DataPreparation.PrepareJoinCallArguments(new CallArgs { CallView = new Android.Widget.RelativeLayout(activity), Context = activity });
                Assert.Equal(("s-1", CallType.AudioVideo, "Dr. Test"), (callArgs.SessionId, callArgs.CallType, callArgs.Name));
                Assert.Single(callArgs.IceLinkServers); // the STUN entry has no username

                await channel.StartJoinMetadataChannelAsync(callArgs);
                Assert.False(licence.IsLicenseValid);

                iceLink.JoinCall(callArgs);
                Assert.Equal(new[] { ConnectionState.Closed }, states);
            }
            finally
            {
                await server.StopAsync();
            }
        }

        [Fact]
        public async Task PreparationFailsWhenItOutlastsItsTimeout()
        {
            var server = await StartBackend();
            try
            {
                var services = new Services(server.BaseUrl, c => c.CallPreparationTimeoutInMilliSeconds = 200);
                services.Adapter.HcpDelayMs = 600;

                await services.DataPreparation.StartPrepareVideoCallAsync("{\"sessionID\":\"s-1\",\"callType\":\"AUDIO\"}");

                Assert.Equal(PreparationStatus.Failed, await services.DataPreparation.GetPrepareVideoCallResultAsync());
            }
            finally
            {
                await server.StopAsync();
            }
        }

        private class FakePermissionManager : IPermissionManager
        {
            public PermissionType Denied;
            public readonly List<PermissionType> Requested = new List<PermissionType>();
            public PermissionStatus GetPermissionStatus(PermissionType permissionType) => PermissionStatus.Granted;
            public Task<Permission> RequestPermissionAsync(PermissionType permissionType, CancellationToken cancellationToken = default)
            {
                Requested.Add(permissionType);
                return Task.FromResult(new Permission(permissionType, permissionType == Denied ? PermissionStatus.Denied : PermissionStatus.Granted));
            }
            public void OnPermissionRequestResult(string[] permissions, int[] grantResults) { }
        }

        private class FakePlatformPermissionService : IPlatformPermissionService
        {
            public int Opened;
            public int GoToSettingsRequestCode => 51;
            public void GoToPlatformPermmsionSettings() => Opened++;
        }

        [Theory]
        [InlineData(PermissionType.PERMISSIONS_CATEGORY_MICROPHONE, "L:SetupSelection_Microphone_Title")]
        [InlineData(PermissionType.CAMERA, "L:SetupSelection_Camera_Title")]
        public async Task DeniedPermissionIsReturnedAndItsDialogLeadsToTheSettings(PermissionType denied, string dialogTitle)
        {
            var permissions = new FakePermissionManager { Denied = denied };
            var adapter = new FakeAdapter();
            var platform = new FakePlatformPermissionService();
            var service = new VideoCallPermissionService(permissions, adapter, platform);

            var permission = await service.GetVideoCallPermissionsAsync(OperatingSystem.Android);
            Assert.Equal((denied, PermissionStatus.Denied), (permission.Type, permission.Status));
            Assert.DoesNotContain(PermissionType.PERMISSIONS_CATEGORY_PHONE, permissions.Requested);

            var okPressed = false;
            service.ShowPermissionDenialDialog(permission, () => okPressed = true);
            adapter.Accept();
            Assert.Equal(new[] { dialogTitle }, adapter.Dialogs);
            Assert.True(okPressed);
            Assert.Equal(1, platform.Opened);
        }

        [Fact]
        public void RemoteFittingStartRaisesTrueAndEndRaisesFalse()
        {
            var component = new VideoRemoteFittingComponent();
            var raised = new List<bool>();
            component.OnRemoteFittingEvent += (_, started) => raised.Add(started);

            component.RemoteFittingStarted();
            component.RemoteFittingEnded();

            Assert.Equal(new[] { true, false }, raised);
        }

        private class FakeNotifications : ILocalNotificationManager
        {
            public LocalNotificationArgs Scheduled;
            public void ScheduleLocalNotification(LocalNotificationArgs args, out string response)
            {
                Scheduled = args;
                response = "scheduled " + args.Title;
            }
            public void ClearAllNotifications(out string response) => response = "cleared";
        }

        private class InlineUiThread : IUiThreadProvider
        {
            public void ExecuteOnUiThread(Action action) => action();
            public Task InvokeOnMainThreadAsync(Action action) { action(); return Task.CompletedTask; }
            public Task InvokeOnMainThreadAsync(Func<Task> funcTask) => funcTask();
            public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) => funcTask();
            public Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) => Task.FromResult(func());
            public void ExecuteOnUiThreadWithCallback(Action toExecute, Action callbackOnExecuted) { toExecute(); callbackOnExecuted(); }
        }

        [Fact]
        public void PushDebugScreenSchedulesTheCallNotificationAndShowsTheAnswer()
        {
            var notifications = new FakeNotifications();
            var viewModel = new PushNotificationDebugViewModel(new FormsCommandFactoryService(null), notifications, new InlineUiThread()) { Title = "Call", CallerName = "Dr. Who" };
            var changed = new List<string>();
            viewModel.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

            viewModel.TriggerPushCommand.Execute(null);

            Assert.Equal(PushNotificationType.VideoCall, notifications.Scheduled.Type);
            Assert.Equal(("12345", "VIDEO", "Dr. Who"), (notifications.Scheduled.Payload["sessionID"], notifications.Scheduled.Payload["callType"], notifications.Scheduled.Payload["callerName"]));
            Assert.Equal("scheduled Call", viewModel.Message);
            Assert.Contains(nameof(viewModel.Message), changed);

            viewModel.ClearNotificationsCommand.Execute(null);
            Assert.Equal("cleared", viewModel.Message);
        }
    }
}
