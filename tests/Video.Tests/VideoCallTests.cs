using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Backend;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Microsoft.Extensions.Logging.Abstractions;
using VideoCall.Core.Models;
using VideoCall.Core.Services;
using VideoCall.IceLink;
using VideoCall.Services;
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
        public async Task VoipConfigurationWithoutATokenIsUnauthorized()
        {
            var server = await StartBackend();
            try
            {
                var services = new Services(server.BaseUrl);
                services.Adapter.Token = "";

                await Assert.ThrowsAsync<AuthenticationException>(() => services.Backend.GetVoipConfigurationAsync(new VoipPayload()));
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
    }
}
