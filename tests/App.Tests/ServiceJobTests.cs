using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Acoustic.Core.Contracts;
using Acoustic.Core.Internal.Contracts;
using Acoustic.Core.Models;
using Acoustic.Droid.Contracts;
using Android.Media;
using Backend;
using Component.Contracts;
using Component.PairingIdSync;
using Component.PairingIdSync.Forms;
using Component.PairingIdSync.Model;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using Newtonsoft.Json;
using QrCode.Core.Contracts;
using SignalRClient.Contracts;
using Stubs.SignIn;
using VideoCall.Core.Models;
using VideoCall.Core.Services;
using Xunit;

namespace App.Tests
{
    /// <summary>Pairing-id sync, video call and the services without a screen, from the program's start.</summary>
    public class ServiceJobTests
    {
        private const string Account = "alice@example.org";

        /// <summary>The backend replacement on a free loopback port, the program pointed at it until disposed.</summary>
        private sealed class BackendRun : IDisposable
        {
            private readonly string _previousUrl = Environment.GetEnvironmentVariable("HEARINGAPP_BACKEND_URL");
            private readonly (string, string) _previousConfig = (Config.ProductionBaseUrl, Config.StagingBaseUrl);
            public readonly BackendServer Server = new BackendServer();

            public BackendRun()
            {
                Task.Run(() => Server.StartAsync(0)).GetAwaiter().GetResult();
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", Server.BaseUrl);
            }

            public string Call(HttpMethod method, string path, string token, string body = null)
            {
                var request = new HttpRequestMessage(method, Server.BaseUrl + path);
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                if (body != null)
                    request.Content = new StringContent(body);
                using var http = new HttpClient();
                return Task.Run(async () => await (await http.SendAsync(request)).Content.ReadAsStringAsync()).GetAwaiter().GetResult();
            }

            public PairingId PairingIdOf(string token) =>
                JsonConvert.DeserializeObject<PairingId>(Call(HttpMethod.Get, BackendServer.PairingIdPath, token));

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", _previousUrl);
                (Config.ProductionBaseUrl, Config.StagingBaseUrl) = _previousConfig;
                Task.Run(() => Server.StopAsync()).GetAwaiter().GetResult();
            }
        }

        private static T Resolve<T>() where T : class => BasicLocator.CurrentBasic.Resolve<T>();

        private static T Phone<T>(string service) => (T)(object)Android.App.Application.Context.GetSystemService(service);

        /// <summary>Runs a service call off the UI thread and pumps the screen until it is done.</summary>
        private static T Await<T>(HostSession app, Func<Task<T>> call)
        {
            var task = Task.Run(call);
            for (var i = 0; i < 100 && !task.IsCompleted; i++)
                app.Run("show");
            return task.GetAwaiter().GetResult();
        }

        private static HostSession StartSignedUp()
        {
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");
            app.Run("tap TA-GoToSignUpPage");
            app.Run("enter TA-SignInAccount " + Account);
            app.Run("tap TA-SignInSubmit");
            return app;
        }

        private static PairingId StoredPairingId() =>
            Resolve<IConfigurationService>().GetConfiguration(ConfigurationKeys.PairingId).GetAwaiter().GetResult();

        [Fact]
        public void SignUpKeepsThePairingIdTheBackendHolds()
        {
            using var backend = new BackendRun();
            var token = StandInAuthenticationService.CreateAccessToken(Account);
            backend.Call(HttpMethod.Post, BackendServer.PairingIdPath, token, "{\"left\":5,\"right\":5}");

            var screen = StartSignedUp().Run("show");

            Assert.DoesNotContain("TA-Pairing", screen);
            var stored = StoredPairingId();
            Assert.Equal((5, 5), (stored.Left, stored.Right));
            Assert.False(Resolve<IConfigurationService>().GetConfiguration(ConfigurationKeys.IsPairingIdGenerated).Result);
        }

        [Fact]
        public void SignUpWithoutABackendIdSendsANewOne()
        {
            using var backend = new BackendRun();

            StartSignedUp();

            var sent = backend.PairingIdOf(StandInAuthenticationService.CreateAccessToken(Account));
            var stored = StoredPairingId();
            Assert.InRange(sent.Right, 1, 13);
            Assert.Equal((sent.Left, sent.Right), (stored.Left, stored.Right));
            Assert.True(Resolve<IConfigurationService>().GetConfiguration(ConfigurationKeys.IsPairingIdGenerated).Result);
        }

        [Fact]
        public void OfflinePairingIdShowsTheNetworkDialog()
        {
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");
            Program.Network(false);
            try
            {
                var task = Task.Run(() => Resolve<IPairingIdSyncService>().GetPairingId("token-a"));
                var dialog = app.Run("show");
                Assert.Contains("No internet connection #TA-PairingDialogTitle", dialog);
                Assert.Contains("Please check your internet connection and try again. #TA-PairingDialogMessage", dialog);

                Assert.DoesNotContain("TA-PairingDialog", app.Run("tap TA-PairingDialogOk"));
                Assert.False(task.GetAwaiter().GetResult().IsValid());
            }
            finally
            {
                Program.Network(true);
            }
        }

        [Fact]
        public void SilentSyncSendsTheAddressIdOrTakesTheBackendsOne()
        {
            using var backend = new BackendRun();
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");
            var sync = Resolve<IPairingIdSyncService>();

            Await(app, async () => { await sync.SyncPairingIdSilently(0xF3, "token-s"); return 0; });
            var posted = backend.PairingIdOf("token-s");
            Assert.Equal((3, 3), (posted.Left, posted.Right));

            backend.Call(HttpMethod.Post, BackendServer.PairingIdPath, "token-s", "{\"left\":9,\"right\":9}");
            Await(app, async () => { await sync.SyncPairingIdSilently(0xF3, "token-s"); return 0; });
            Assert.Equal(9, StoredPairingId().Right);
            Assert.DoesNotContain("TA-Pairing", app.Run("show"));
        }

        private static HostSession ToDebugList(HostSession app)
        {
            app.Run("tap Moderate");
            for (var tap = 0; tap < 5; tap++)
                app.Run("tap TA-TodayLabel");
            app.Run("tap DeviceInteractionDebugPage");
            return app;
        }

        [Fact]
        public void VideoCallScreenShowsTheVoipConfigurationTheBackendAnswers()
        {
            using var backend = new BackendRun();
            var app = ToDebugList(StartSignedUp());
            var answered = JsonConvert.DeserializeObject<VoipConfiguration>(backend.Call(HttpMethod.Get,
                BackendServer.VoipConfigurationPath, StandInAuthenticationService.CreateAccessToken(Account)));

            Assert.Contains("== Video/Audio Call ==", app.Run("tap Video/Audio Call"));
            var screen = app.Run("tap GetButton");
            for (var i = 0; i < 20 && !screen.Contains(answered.DomainKey); i++)
                screen = app.Run("show");

            Assert.Contains(answered.DomainKey, screen);
        }

        [Fact]
        public void PreparedCallIsRefusedByTheIceLinkLicence()
        {
            using var backend = new BackendRun();
            var app = StartSignedUp();
            var preparation = Resolve<IVideoCallDataPreparationService>();
            var iceLink = Resolve<IIceLinkAdapter>();
            var states = new List<ConnectionState>();
            iceLink.ConnectionStateChanged += (_, state) => states.Add(state);

            Assert.Equal(PreparationStatus.Success, Await(app, async () =>
            {
                await preparation.StartPrepareVideoCallAsync("{\"sessionID\":\"s-1\",\"callType\":\"VIDEO\"}");
                return await preparation.GetPrepareVideoCallResultAsync();
            }));

            var activity = new Android.App.Activity();
            var callArgs = preparation.PrepareJoinCallArguments(new CallArgs { CallView = new Android.Widget.RelativeLayout(activity), Context = activity });
            Assert.Equal(("s-1", CallType.AudioVideo), (callArgs.SessionId, callArgs.CallType));
            iceLink.JoinCall(callArgs);

            Assert.False(Resolve<IIceLinkLicenseManager>().IsLicenseValid);
            Assert.Equal(new[] { ConnectionState.Closed }, states);
        }

        [Fact]
        public void PushNotificationScreenSchedulesAndClearsTheCallNotification()
        {
            var app = Program.StartAtDebugList();
            var notifications = Phone<Android.App.NotificationManager>(Android.Content.Context.NotificationService);
            app.Run("tap Trigger Push Notification");
            app.Run("enter SessionIdEntry s-9");
            app.Run("enter TitleEntry Incoming call");
            app.Run("enter BodyTextEntry Dr. Test is calling");

            Assert.Contains("Notification sent! #MessageLabel", app.Run("tap TriggerPushButton"));
            var posted = notifications.Posted.Values.Single(n => n.Title == "Incoming call");
            Assert.Equal("Dr. Test is calling", posted.Text);
            Assert.Contains("\"sessionID\":\"s-9\"", posted.ContentIntent.Intent.GetStringExtra("payload"));

            Assert.Contains("Notification cleared! #MessageLabel", app.Run("tap ClearNotificationsButton"));
            Assert.Empty(notifications.Posted);
        }

        [Fact]
        public void TonePlaysOnTheSpeakerTrackOfTheChosenStream()
        {
            Program.StartAtMainMenu();
            var streams = Resolve<ISoundPlayManager>();
            var tone = Enumerable.Range(0, 4410).Select(i => (byte)i).ToArray();
            try
            {
                streams.SetDeviceStream(OutputStream.VoiceCall);
                Assert.Equal(OutputStream.VoiceCall, streams.GetDeviceStream());

                Assert.True(Task.Run(() => Resolve<IAcousticAdapter>().PlayToneAsync(tone, default)).GetAwaiter().GetResult());
                var track = AudioTrack.Created.Last();
                Assert.Equal(tone, track.WrittenData);
                Assert.Equal((Stream.Ring, AudioDeviceType.BuiltinSpeaker, true),
                    (track.Attributes.LegacyStreamType, track.PreferredDevice.Type, track.IsReleased));
            }
            finally
            {
                streams.SetDeviceStream(OutputStream.Media);
            }
        }

        [Fact]
        public void PrePlayCheckRefusesEachUnfitPhoneState()
        {
            Program.StartAtMainMenu();
            var check = Resolve<ISoundPlayManager>();
            var volume = Resolve<IDeviceVolumeManager>();
            var audio = Phone<AudioManager>(Android.Content.Context.AudioService);
            var notifications = Phone<Android.App.NotificationManager>(Android.Content.Context.NotificationService);
            var headset = new AudioDeviceInfo(AudioDeviceType.WiredHeadset);
            var before = volume.GetDeviceCurrentVolume();
            try
            {
                Assert.Equal(SoundPlayStatus.Ok, check.GetPlayStatus());
                audio.Mode = Mode.InCall;
                Assert.Equal(SoundPlayStatus.ErrorCallInProgress, check.GetPlayStatus());
                audio.Mode = Mode.Normal;
                notifications.CurrentInterruptionFilter = Android.App.InterruptionFilter.Priority;
                Assert.Equal(SoundPlayStatus.ErrorDeviceDoNotDisturbIsEnabled, check.GetPlayStatus());
                notifications.CurrentInterruptionFilter = Android.App.InterruptionFilter.All;
                audio.OutputDevices.Add(headset);
                Assert.Equal(SoundPlayStatus.ErrorHeadsetConnected, check.GetPlayStatus());
                audio.OutputDevices.Remove(headset);

                volume.SetVolume(3);
                Assert.Equal((3, 15), (volume.GetDeviceCurrentVolume(), volume.GetDeviceMaxVolume()));
                Assert.Equal(SoundPlayStatus.ErrorDeviceVolumeTooLow, check.GetPlayStatus());
                volume.SetVolume(15);
                Assert.Equal(SoundPlayStatus.ErrorDeviceVolumeTooHigh, check.GetPlayStatus());
            }
            finally
            {
                audio.Mode = Mode.Normal;
                notifications.CurrentInterruptionFilter = Android.App.InterruptionFilter.All;
                audio.OutputDevices.Remove(headset);
                volume.SetVolume(before);
            }
        }

        [Fact]
        public void SignalRClientRegistersWithTheHubAndReceivesRelayedCalls()
        {
            using var backend = new BackendRun();
            Program.StartAtMainMenu();
            var client = Resolve<ISignalRClient>();
            var sender = BasicLocator.CurrentBasic.CreateInstance<global::SignalRClient.SignalRClient>();
            SignalRClientSettings Settings(string token, string appId) => new SignalRClientSettings
            {
                Url = backend.Server.BaseUrl + "/", HubName = "NotificationHub", ConnectionToken = token,
                RequestId = Guid.NewGuid().ToString(), HcpConnexxId = "hcp-1", PatientAppId = appId,
                HubConnectionDeadlockErrorTimeout = 10, SignalRHubConnectionTimeout = 10000, SignalRReconnectTimeout = 300
            };
            var received = new TaskCompletionSource<string>();
            try
            {
                Assert.True(Task.Run(() => client.Start(Settings("token-a", "app-a"),
                    () => client.RegisterOnHubInvokation<string, string>("CallRequested", (a, b) => received.TrySetResult(a + "/" + b)))).Result);
                Assert.True(Task.Run(() => sender.Start(Settings("token-b", "app-b"), () => { })).Result);

                Task.Run(() => sender.Invoke("CallRequested", "session-1", "video")).Wait();

                Assert.Equal("session-1/video", received.Task.WaitAsync(TimeSpan.FromSeconds(10)).Result);
            }
            finally
            {
                Task.Run(() => client.Stop()).Wait();
                Task.Run(() => sender.Stop()).Wait();
            }
        }

        [Fact]
        public void QrTextBecomesAHearingSystemAndUnreadableTextIsRefused()
        {
            Program.StartAtMainMenu();
            var converter = Resolve<IQrCodeConverter>();
            var system = converter.ToBasicHearingSystem("[{\"HiSide\":0,\"FirmwareMajorVersion\":2,\"FirmwareMinorVersion\":5," +
                "\"ProgramSlotConfig\":[{\"CodingHpNames\":5}]},{\"HiSide\":1,\"ProgramSlotConfig\":[{\"CodingHpNames\":5},{\"CodingHpNames\":3}]}]");

            Assert.Equal(new Version(2, 5), system.Left.Configuration.FirmwareVersion);
            Assert.Equal((1, 2), (system.Left.Configuration.Programs.Count, system.Right.Configuration.Programs.Count));
            Assert.Throws<InvalidQrCodeConfigurationException>(() => converter.ToBasicHearingSystem("not a qr code"));
        }
    }
}
