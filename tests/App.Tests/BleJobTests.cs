using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Gms.Location;
using BleHearingAidAccess.Contracts;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Models;
using Host;
using SimulatedHearingAids;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The BLE hearing system with the simulated pair of hearing aids, and the activity-detection and
    /// audio-routing test screens of the debug list, from the program's start.
    /// </summary>
    public class BleJobTests
    {
        private const string Banner = "No connection to your hearing aids";

        /// <summary>A fresh simulated pair, the phone's permissions not yet given, the debug list's "Activity Detection Test".</summary>
        private static HostSession OpenActivityDetectionTest()
        {
            SimulatedBleRadio.Reset();
            lock (Android.Content.Context.GrantedPermissions)
            {
                Android.Content.Context.GrantedPermissions.Remove(Android.Manifest.Permission.AccessFineLocation);
                Android.Content.Context.GrantedPermissions.Remove(Android.Manifest.Permission.ActivityRecognition);
            }
            var app = Program.StartAtDebugList();
            Assert.Contains("== Activity Detection Test ==", app.Run("tap Activity Detection Test"));
            return app;
        }

        /// <summary>Find Hearing Aids, then the found hearing system: its details screen.</summary>
        private static string OpenDetails(HostSession app)
        {
            Assert.Contains("- HA Left / HA Right", app.Run("tap FindHearingAidsButton"));
            app.Run("select DiscoveryResultsList HA Left / HA Right");
            return Eventually(app, screen => screen.Contains("Sim") && !screen.Contains("Not available"));
        }

        private static string Eventually(HostSession app, Func<string, bool> condition)
        {
            var screen = app.Run("show");
            for (var i = 0; i < 50 && !condition(screen); i++)
            {
                Thread.Sleep(20);
                screen = app.Run("show");
            }
            Assert.True(condition(screen), screen);
            return screen;
        }

        private static byte Motion(bool left) =>
            SimulatedBleRadio.Devices.Single(d => d.IsLeft == left)
                .ReadAsync(SimulatedBleDevice.HiService, SimulatedBleDevice.MotionInformationCharacteristic, CancellationToken.None).Result[0];

        /// <summary>Service work off the host's main thread, which keeps running meanwhile (as the phone's would).</summary>
        private static T Run<T>(Func<Task<T>> work)
        {
            var task = Task.Run(work);
            for (var i = 0; i < 100 && !task.IsCompleted; i++)
            {
                HostSession.Pump();
            }
            return task.WaitAsync(TimeSpan.FromSeconds(1)).GetAwaiter().GetResult();
        }

        private static T Resolve<T>() where T : class => BasicLocator.CurrentBasic.Resolve<T>();

        [Fact]
        public void FindHearingAidsAsksForLocationThenListsTheSimulatedHearingSystem()
        {
            var app = OpenActivityDetectionTest();

            var screen = app.Run("tap FindHearingAidsButton");

            Assert.Contains("[list #DiscoveryResultsList]\n  - HA Left / HA Right", screen.Replace("\r", string.Empty));
            Assert.Contains(Android.Manifest.Permission.AccessFineLocation, Android.Content.Context.GrantedPermissions);
        }

        [Fact]
        public void SelectingTheHearingSystemConnectsBothSidesAndClearsTheBluetoothBanner()
        {
            var app = OpenActivityDetectionTest();
            foreach (var aid in SimulatedBleRadio.Devices)
            {
                aid.SetValue(SimulatedBleDevice.DeviceInformationService, SimulatedBleDevice.FirmwareRevisionCharacteristic, Encoding.UTF8.GetBytes("10.20.30"), notify: false);
            }

            var details = OpenDetails(app).Replace("\r", string.Empty);

            foreach (var side in new[] { "Left", "Right" })
            {
                Assert.Contains($"Connection State:\nConnected\nSide:\n{side}\nFirmware Revision:\n10.20.30\nRuleset:\n1.0.0\nManufacturer:\nSim", details);
            }
            Assert.All(SimulatedBleRadio.Devices, aid => Assert.True(aid.IsConnected && aid.IsBonded));
            Assert.Equal("10.20.30", Run(() => Resolve<IDeviceConnectionService>().GetDeviceInformation()).HiFirmware);
            Assert.Equal(FeatureStatus.Available, Run(() => Resolve<IHearingSystemFeatureService>().GetHearingSystemFeature("OvdTrainingHearingSystemFeature")).Status);

            // The wellbeing main menu follows the selected hearing system.
            Assert.DoesNotContain(Banner, app.Run("tap WellbeingMenuItem"));
        }

        [Fact]
        public void LosingTheHearingAidsShowsPerSideAndBringsTheBannerBack()
        {
            var app = OpenActivityDetectionTest();
            OpenDetails(app);

            SimulatedBleRadio.Devices.Single(d => d.IsLeft).Disconnect();
            var details = app.Run("show").Replace("\r", string.Empty);
            Assert.Contains("Connection State:\nDisconnected\nSide:\nLeft", details);
            Assert.Contains("Connection State:\nConnected\nSide:\nRight", details);
            Assert.DoesNotContain(Banner, app.Run("tap WellbeingMenuItem"));

            SimulatedBleRadio.Devices.Single(d => !d.IsLeft).Disconnect();
            Assert.Contains(Banner, app.Run("show"));
        }

        [Fact]
        public void DetailsButtonsRunTheActivityDetectionAndTheAidsHoldTheActivities()
        {
            var app = OpenActivityDetectionTest();
            OpenDetails(app);

            Assert.Contains("[entry] Permission status: Denied", app.Run("tap Get Permission Status"));
            Assert.Contains("[entry] Permission requested: True", app.Run("tap Request Permission"));
            Assert.Contains("[entry] Start Activity Detection: True", app.Run("tap Start Activity Detection"));

            ActivityRecognition.Deliver(DetectedActivity.Walking);
            Eventually(app, screen => screen.Contains("[entry] Received Activity: Walking") && Motion(true) == 2 && Motion(false) == 2);
            Assert.Contains("[entry] Current Motion is: Walking", app.Run("tap Get Current Activity"));

            // A program change on the left aid: the activity is written to that side again.
            var left = SimulatedBleRadio.Devices.Single(d => d.IsLeft);
            left.WriteAsync(SimulatedBleDevice.HiService, SimulatedBleDevice.MotionInformationCharacteristic, new byte[] { 0 }, CancellationToken.None).Wait();
            left.SetValue(SimulatedBleDevice.HiService, SimulatedBleDevice.ActiveProgramInfoCharacteristic, new byte[] { 2, 0, 0, 0, 0, 0 }, notify: true);
            Eventually(app, screen => Motion(true) == 2);

            Assert.Contains("[entry] Stop Activity Detection: True [Unknown]", app.Run("tap Stop Activity Detection"));
            Assert.Equal(0, Motion(true));
            Assert.Equal(0, Motion(false));
        }

        [Fact]
        public void DeniedPermissionAndALostRecognitionClientShowAsErrors()
        {
            var app = OpenActivityDetectionTest();
            var answer = Android.App.Activity.PermissionAnswer;
            Android.App.Activity.PermissionAnswer = permission => false;
            try
            {
                // Start AAD opens the details screen without a hearing system.
                Assert.Contains("[Start Activity Detection]", app.Run("tap StartAadButton"));
                Assert.Contains("[entry] Permission requested: False", app.Run("tap Request Permission"));
                Assert.Contains("[entry] Start Activity Detection: False", app.Run("tap Start Activity Detection"));

                Android.App.Activity.PermissionAnswer = permission => true;
                app.Run("tap Request Permission");
                Assert.Contains("[entry] Start Activity Detection: True", app.Run("tap Start Activity Detection"));
                ActivityRecognition.LoseConnection();
                Assert.Contains("[entry] Error Occured: GoogleClientLostConnection", app.Run("show"));
            }
            finally
            {
                Android.App.Activity.PermissionAnswer = answer;
            }
        }

        [Fact]
        public void AudioRoutingTestOpens()
        {
            var app = Program.StartAtDebugList();

            var screen = app.Run("tap Audio Routing Test");

            Assert.Contains("[Get Audio Output Source]", screen);
            Assert.DoesNotContain("!", app.Run("tap Get Audio Output Source"));
        }

        [Fact]
        public void TheSelectedHearingSystemServesProgramsAndItsManagers()
        {
            var app = OpenActivityDetectionTest();
            OpenDetails(app);
            var system = Resolve<IBleWrapper>().SelectedHearingSystem;
            var right = SimulatedBleRadio.Devices.Single(d => !d.IsLeft);

            var changes = Run(async () =>
            {
                var before = await system.ProgramManager.GetCurrentProgramIdAsync(Side.Right, default);
                var changed = new TaskCompletionSource<ProgramInfoChangedArgs>();
                system.ProgramManager.ProgramChanged += (sender, args) => changed.TrySetResult(args);
                right.SetValue(SimulatedBleDevice.HiService, SimulatedBleDevice.ActiveProgramInfoCharacteristic, new byte[] { 2, 0, 0, 0, 0, 0 }, notify: true);
                var change = await changed.Task.WaitAsync(TimeSpan.FromSeconds(5));
                return (before, change.Side, change.ProgramId, await system.ProgramManager.GetCurrentProgramIdAsync(Side.Right, default));
            });
            Assert.Equal((ProgramId.Hp1, Side.Right, ProgramId.Hp3, ProgramId.Hp3), changes);

            var managers = Run(async () => (
                await system.IntelliZoomManager.IsIntelliZoomFeatureSupportedAsync(Side.Left, default),
                await system.IntelliZoomManager.WriteIntelliZoomAsync(IntelliZoomPosition.On, default),
                await system.IntelliZoomManager.GetIntelliZoomPositionAsync(Side.Left, default),
                await system.AudioShoeManager.GetAudioShoeStateAsync(Side.Left, default)));
            Assert.Equal((true, true, IntelliZoomPosition.On, AudioShoeState.NotDetected), managers);
        }

        [Fact]
        public void HearingAidAccessConnectsPairedAidsAndExchangesProgrammingFrames()
        {
            var app = OpenActivityDetectionTest();
            OpenDetails(app);
            var access = Resolve<IBleHearingAidAccess>();
            access.Initialize();
            try
            {
                Assert.True(access.IsBinaural);
                var answer = new byte[3];
                Assert.True(Run(async () =>
                {
                    var connected = await access.Right.Connect(1000, 1);
                    await access.Right.I2CSendFrame(new byte[] { 1, 2, 3 }, answer, 1000);
                    return connected;
                }));
                Assert.Equal(new byte[] { 1, 2, 3 }, answer);

                SimulatedBleRadio.Devices.Single(d => d.IsLeft).IsBonded = false;
                Assert.IsType<BleHearingAidNotPairedException>(Run(() => Record.ExceptionAsync(() => access.Left.Connect(500, 1))));
            }
            finally
            {
                access.Cleanup();
            }
        }
    }
}
