using System;
using System.Linq;
using System.Text;
using Component.Wellbeing.Data.Services;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using Microcharts.Forms;
using SimulatedHearingAids;
using Xamarin.Forms;
using Xunit;

namespace App.Tests
{
    /// <summary>The wellbeing jobs (issues 7 and 8), each from the program's start.</summary>
    public class WellbeingJobTests : IDisposable
    {
        public WellbeingJobTests() => SimulatedBleRadio.Reset();

        public void Dispose() => SimulatedBleRadio.Reset();

        /// <summary>As on Android: a tap on a text reaches the nearest element around it that takes taps.</summary>
        private static string TapText(HostSession app, string text, Element root = null, int index = 0)
        {
            var label = PageText.Visible(root ?? HostSession.CurrentPage()).OfType<Label>().Where(l => l.Text == text).ElementAt(index);
            var target = Enumerable.Repeat<Element>(label, 1).Concat(Parents(label)).OfType<View>()
                .First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            target.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(t => t.SendTapped(target));
            return app.Run("show");
        }

        private static System.Collections.Generic.IEnumerable<Element> Parents(Element element)
        {
            for (var parent = element.Parent; parent != null; parent = parent.Parent)
            {
                yield return parent;
            }
        }

        private static HostSession OpenDebugMenu(HostSession app, string dashboardTile = "Moderate")
        {
            app.Run("tap " + dashboardTile);
            for (var tap = 0; tap < 4; tap++)
            {
                app.Run("tap TA-TodayLabel");
            }
            Assert.Contains("== choose: Wellbeing Debug Menu ==", app.Run("tap TA-TodayLabel"));
            return app;
        }

        /// <summary>Selects the simulated pair in the debug list's Activity Detection Test, as the hearing system.</summary>
        private static void ConnectHearingSystem(HostSession app)
        {
            OpenDebugMenu(app).Run("tap DeviceInteractionDebugPage");
            app.Run("tap Activity Detection Test");
            app.Run("tap FindHearingAidsButton");
            app.Run("tap HA Left / HA Right");
            app.Run("tap WellbeingMenuItem");
        }

        private static float[] Chart() =>
            PageText.Visible(HostSession.CurrentPage()).OfType<ChartView>().Single(c => c.AutomationId == "TA-ActivityChart")
                .Chart.Entries.Select(e => e.Value).ToArray();

        [Fact]
        public void MainMenuTilesOpenTheirDashboards()
        {
            var app = Program.StartAtMainMenu();
            var menu = app.Run("show");
            Assert.Contains("- Movement", menu);
            Assert.Contains("- Hearing", menu);
            Assert.Contains("- Social", menu);
            Assert.DoesNotContain("- Steps", menu);

            Assert.Contains("== PhysicalActivityDashboard ==", app.Run("tap Movement"));
            app.Run("tap WellbeingMenuItem");
            Assert.Contains("== Hearing activity ==", app.Run("tap Hearing"));
            app.Run("tap WellbeingMenuItem");
            Assert.Contains("== SocialActivityDashboard ==", app.Run("tap Social"));
        }

        [Fact]
        public void StepCounterTileComesWithTheDebugSwitchAndWithFirmware10_20_30()
        {
            var app = Program.StartAtMainMenu();
            OpenDebugMenu(app).Run("tap SwitchStepCounterVisibility");
            Assert.Contains("- Steps", app.Run("tap WellbeingMenuItem"));
            Assert.Contains("== StepCounterDashboard ==", app.Run("tap Steps"));

            app = Program.StartAtMainMenu();
            foreach (var aid in SimulatedBleRadio.Devices)
            {
                aid.SetValue(SimulatedBleDevice.DeviceInformationService, SimulatedBleDevice.FirmwareRevisionCharacteristic, Encoding.UTF8.GetBytes("10.20.30"), false);
            }
            ConnectHearingSystem(app);
            Assert.Contains("- Steps", app.Run("show"));
        }

        [Fact]
        public void BluetoothBannerShowsUntilTheHearingSystemConnects()
        {
            var app = Program.StartAtMainMenu();
            var popup = app.Run("tap TA-ErrorView");
            Assert.Contains("No connection to your hearing aids #TA-ErrorPopupHeader", popup);
            Assert.Contains("Switch on Bluetooth", popup);
            app.Run("tap TA-ErrorPopupClose");

            ConnectHearingSystem(app);
            Assert.StartsWith("! nothing to tap", app.Run("tap TA-ErrorView"));
        }

        [Fact]
        public void SocialTileOpensTheOvdErrorPopupWhenOwnVoiceIsLost()
        {
            var app = Program.StartAtMainMenu();
            ConnectHearingSystem(app);
            SimulatedBleRadio.Devices.ToList().ForEach(aid => aid.Disconnect());
            app.Run("show");

            var list = PageText.Visible(HostSession.CurrentPage()).OfType<CollectionView>().Single();
            var socialTile = PageText.ItemView(list, PageText.Items(list).Single(i => PageText.ItemText(list, i).StartsWith("Social")));
            var popup = TapText(app, "More information", socialTile);
            Assert.Contains("Social activity not available #TA-ErrorPopupHeader", popup);
        }
    
        [Fact]
        public void DashboardInfoPopupDescribesTheTappedTileAndTheBannerCloses()
        {
            var app = Program.StartAtMainMenu();
            app.Run("tap Moderate");
            Assert.Contains("Moderate movement #TA-MovementPopupHeader", TapText(app, "More information"));
            app.Run("tap TA-MovementPopupCloseButton");
            Assert.Contains("Fast movement #TA-MovementPopupHeader", TapText(app, "More information", index: 1));
            Assert.Contains("== PhysicalActivityDashboard ==", app.Run("tap TA-MovementPopupCloseButton"));

            app.Run("tap TA-InfoBannerCloseButton");
            Assert.StartsWith("! nothing to tap", app.Run("tap TA-InfoBannerCloseButton"));
        }

        /// <summary>30 minutes of moderate movement today, with 20 minutes of own voice: as hours, and as social levels (averaged per day of the week, month and year).</summary>
        [Theory]
        [InlineData("Movement", 0.5f, 0.5f, 0.5f, 0.5f)]
        [InlineData("Hearing", 0.5f, 0.5f, 0.5f, 0.5f)]
        [InlineData("Social", 2f, 2f, 1f, 0f)]
        public void HistoryPeriodsDrawTheSeriesComputedFromStoredPackages(string tile, float day, float week, float month, float year)
        {
            var app = Program.StartAtMainMenu();
            SavePackages(30, 4, 20, 40);
            app.Run("tap " + tile);
            foreach (var (period, count, value) in new[] { ("TA-TodayButton", 3, day), ("TA-WeekButton", 7, week), ("TA-MonthButton", 4, month), ("TA-YearButton", 12, year) })
            {
                app.Run("tap " + period);
                // One entry a period, the current one last, and the chart's empty placeholder after them.
                Assert.Equal(count + 1, Chart().Length);
                Assert.Equal(value, Chart()[..count].Max());
            }
        }

        [Fact]
        public void TargetIsSavedAcrossARestartAndCancelKeepsIt()
        {
            var folder = Program.NewDataFolder();
            var app = Program.Start(folder);
            app.Run("tap TA-OnboardingSkip");
            app.Run("tap WellbeingMenuItem");
            app.Run("tap Moderate");
            Assert.Contains("[picker #TA-TargetSettingPicker] 00:30", TapText(app, "Edit target"));
            app.Run("select TA-TargetSettingPicker 01:00");
            Assert.DoesNotContain("01:00", TapText(app, "Cancel"));

            TapText(app, "Edit target");
            app.Run("select TA-TargetSettingPicker 01:10");
            Assert.Contains("01:10", TapText(app, "Save"));

            app = Program.Start(folder);
            app.Run("tap WellbeingMenuItem");
            Assert.Contains("01:10", app.Run("tap Moderate"));
        }

        [Fact]
        public void MockDataSwitchFillsTheChartsAndRealDataSwitchEmptiesThem()
        {
            var app = Program.StartAtMainMenu();
            OpenDebugMenu(app).Run("tap MockDataImplementation");
            app.Run("tap WellbeingMenuItem");
            app.Run("tap Moderate");
            app.Run("tap TA-YearButton");
            Assert.Contains(Chart(), value => value > 0);

            app.Run("tap WellbeingMenuItem");
            OpenDebugMenu(app).Run("tap RealDataImplementation");
            app.Run("tap WellbeingMenuItem");
            app.Run("tap Moderate");
            app.Run("tap TA-YearButton");
            Assert.All(Chart(), value => Assert.Equal(0f, value));
        }

        [Fact]
        public void PackagesPageListsTheStoredPackages()
        {
            var app = Program.StartAtMainMenu();
            SavePackages(3, 5, 7, 9);
            var page = OpenDebugMenu(app).Run("tap WellbeingDebugPage");
            Assert.Contains("3 packages #TA-FitbitPackageCount", page);
            Assert.Contains("Mobility 5, steps 7, own voice 9s", page);
        }

        [Fact]
        public void MenuShowsTheFiguresOfThePacketsTheHearingAidLogged()
        {
            foreach (var aid in SimulatedBleRadio.Devices)
            {
                // Datalogging (service 4): the logged fit packet, held on the aid as any setting.
                var logged = new FapiRequest { SettingType = FapiSettingType.Permanent };
                foreach (var (key, values) in new[] { ("FitPacketNumber", new double[] { 1 }), ("FitPacketMobilityClass", new double[] { 4, 4, 4, 4, 4, 4, 5, 5, 5, 5 }), ("FitPacketStepCounter", Enumerable.Repeat(100d, 10).ToArray()) })
                {
                    logged.Entries.Add(new FapiRequestEntry { ServiceId = 4, Key = key, ParameterType = FapiParameterType.ClientInput, Access = FapiAccessType.Write, Values = values });
                }
                aid.Fapi.Process(logged);
            }

            var app = Program.StartAtMainMenu();
            var before = DateTime.Now;
            ConnectHearingSystem(app);
            var menu = app.Run("show");

            // The ten logged minutes end when the program reads them; minutes begun before midnight are yesterday's.
            var stored = BasicLocator.CurrentBasic.Resolve<IFitbitPackageRepository>().GetAll(TimeZoneInfo.Local).Result.OrderBy(p => p.Order).ToList();
            Assert.Equal(new uint[] { 4, 4, 4, 4, 4, 4, 5, 5, 5, 5 }, stored.Select(p => p.MobilityClass));
            Assert.InRange(stored.Last().EstimatedTimestampMax, before, DateTime.Now);
            Assert.Equal(stored.Last().EstimatedTimestampMax.AddMinutes(-10), stored.First().EstimatedTimestampMin);
            var today = stored.Where(p => p.EstimatedTimestampMin > DateTime.Today).ToList();
            Assert.Contains($"00:{today.Count(p => p.MobilityClass == 4):00} #TA-ActivityTileDuration | Moderate", menu);
            Assert.Contains($"00:{today.Count(p => p.MobilityClass == 5):00} #TA-ActivityTileDuration | Fast", menu);
            Assert.Contains($"Hearing #TA-ActivityTileHeader | 00:{today.Count:00}", menu);
        }

        /// <summary>Packages the hearing aid logged today from 08:00 (inside the day's morning part, whatever the time now), stored as the program stores them.</summary>
        private static void SavePackages(int minutes, uint mobilityClass, uint steps, uint ownVoiceSeconds)
        {
            var start = DateTime.Today.AddHours(8);
            var packages = Enumerable.Range(0, minutes).Select(i => new FitbitPackage
            {
                FetchTime = DateTime.Now, PackageNumber = 1, Order = i, MobilityClass = mobilityClass, StepCounter = steps, OwnVoiceSeconds = ownVoiceSeconds,
                EstimatedTimestampMin = start.AddMinutes(i), EstimatedTimestampMax = start.AddMinutes(i + 1)
            });
            BasicLocator.CurrentBasic.Resolve<IFitbitPackageRepository>().SaveAll(packages.ToList()).Wait();
        }

        [Fact]
        public void AChangedTargetIsTrackedWhenTheSettingGivesAnAppCenterSecret()
        {
            Environment.SetEnvironmentVariable("HEARINGAPP_APPCENTER_SECRET", "app-secret");
            try
            {
                var app = Program.StartAtMainMenu();
                app.Run("tap Moderate");
                app.Run("tap Edit target");
                app.Run("select TA-TargetSettingPicker 01:10");
                app.Run("tap Save");

                Assert.Contains(Microsoft.AppCenter.Analytics.Analytics.TrackedEvents, e => e.Name == "WellbeingNormeVan"
                    && e.Properties.TryGetValue("PhysicalActivityTargetSettingsChanged", out var target) && target == "01:10:00");
            }
            finally
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_APPCENTER_SECRET", null);
                Microsoft.AppCenter.AppCenter.Reset();
            }
        }
    }
}
