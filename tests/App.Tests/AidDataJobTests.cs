using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Component.Wellbeing.Data.Services;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using SimulatedHearingAids;
using Xunit;

namespace App.Tests
{
    /// <summary>The wellbeing screens once the simulated pair is connected, from the program's start.</summary>
    public class ConnectedWellbeingJobTests : IDisposable
    {
        public ConnectedWellbeingJobTests() => SimulatedBleRadio.Reset();

        public void Dispose() => SimulatedBleRadio.Reset();

        [Fact]
        public void SocialDashboardOpenedFirstAfterConnectingShowsTheSocialFigures()
        {
            var app = FapiJobs.StartWithHearingSystem();
            app.Run("tap WellbeingMenuItem");
            for (var visit = 0; visit < 2; visit++)
            {
                var dashboard = app.Run("tap Social");
                Assert.DoesNotContain("Social activity not available", dashboard);
                Assert.Contains("Today #TA-SocialActivityTodayLabel", dashboard);
                app.Run("tap WellbeingMenuItem");
            }
        }

        [Fact]
        public void StepsStayRightAfterThePacketOfAidsThatCountNoSteps()
        {
            // Firmware 10.20.30 shows the Steps tile; the simulated aids still log no step count.
            foreach (var aid in SimulatedBleRadio.Devices)
            {
                aid.SetValue(SimulatedBleDevice.DeviceInformationService, SimulatedBleDevice.FirmwareRevisionCharacteristic, Encoding.UTF8.GetBytes("10.20.30"), false);
            }

            var app = FapiJobs.StartWithHearingSystem();
            var packages = BasicLocator.CurrentBasic.Resolve<IFitbitPackageRepository>();
            var watch = Stopwatch.StartNew();
            while (packages.GetAll(TimeZoneInfo.Local).Result.Count() < 10 && watch.ElapsedMilliseconds < 5000)
            {
                app.Run("show");
            }

            // Step counters 1000 then 1950 stored today, besides the aids' packet.
            packages.SaveAll(new[] { 1000u, 1950u }.Select((steps, i) => new FitbitPackage
            {
                FetchTime = DateTime.Today, PackageNumber = 1, Order = i, StepCounter = steps,
                EstimatedTimestampMin = DateTime.Today.AddMinutes(i + 1), EstimatedTimestampMax = DateTime.Today.AddMinutes(i + 2)
            }).ToList()).Wait();
            Assert.Equal(12, packages.GetAll(TimeZoneInfo.Local).Result.Count());
            FapiJobs.UntilAfter(app, "tap WellbeingMenuItem", @"Steps #TA-ActivityTileHeader \| 950 #TA-TodaySteps");
        }
    }

    /// <summary>The FAPI screens with the aids' logged data given by HEARINGAPP_AID_LOG, from the program's start.</summary>
    public class AidLogJobTests : IClassFixture<AidLogJobTests.Started>
    {
        public class Started : IDisposable
        {
            public Started()
            {
                ResetWithLog(
                    "# side kind parameter values",
                    "left  ClientInput  FitPacketMobilityClass 4 4 4 4 4 4 4 5 5 5",
                    "right ClientInput  FitPacketMobilityClass 4 4 4 4 4 4 4 5 5 5",
                    "left  ClientOutput LatestFitPacket 500",
                    "right ClientOutput LatestFitPacket 600",
                    "left  ClientInput  DataLoggingVcChanges 3",
                    "right ClientInput  DataLoggingVcChanges 9  # volume changes");
                App = FapiJobs.StartWithHearingSystem();
            }

            public HostSession App { get; }

            public void Dispose() => SimulatedBleRadio.Reset();

            /// <summary>A fresh simulated pair that logged what the lines of a HEARINGAPP_AID_LOG file give.</summary>
            public static void ResetWithLog(params string[] lines)
            {
                var log = Path.GetTempFileName();
                File.WriteAllLines(log, lines);
                Environment.SetEnvironmentVariable("HEARINGAPP_AID_LOG", log);
                SimulatedBleRadio.Reset();
                Environment.SetEnvironmentVariable("HEARINGAPP_AID_LOG", null);
            }
        }

        private readonly HostSession _app;

        public AidLogJobTests(Started started)
        {
            _app = started.App;
        }

        private static FapiRequestEntry LeftAid(FapiAccessType access, string key, double? value = null)
        {
            var request = new FapiRequest { SettingType = FapiSettingType.Permanent };
            request.Entries.Add(new FapiRequestEntry
            {
                ServiceId = 17, Key = key, ParameterType = FapiParameterType.ClientInput, Access = access, Program = 1,
                Values = value.HasValue ? new[] { value.Value } : null
            });
            SimulatedBleRadio.Devices.Single(aid => aid.IsLeft).Fapi.Process(request);
            return request.Entries[0];
        }

        [Fact]
        public void LoggingRowsFollowTheAidsAndResetsClearThem()
        {
            FapiJobs.Open(_app, "Extended Data Collection", "FitPacket");
            FapiJobs.Do(_app, "tap TA-GetFitPacketButton");
            FapiJobs.Until(_app, @"DataLoggingLatestFitMinute\s+500\s+600\s", @"MobilityClass__9\s+5\s+5\s");
            FapiJobs.Do(_app, "tap TA-ResetFitPacketButton|tap TA-GetFitPacketButton");
            FapiJobs.Until(_app, @"DataLoggingLatestFitMinute\s+0\s+0\s", @"MobilityClass__9\s+0\s+0\s");

            FapiJobs.Open(_app, "Extended Data Collection", "DataLogging");
            FapiJobs.Do(_app, "tap TA-GetDataLoggingDataButton");
            FapiJobs.Until(_app, @"VolumeChanges\s+3\s+9\s");
            FapiJobs.Do(_app, "tap TA-ResetDataLoggingDataButton|tap TA-GetDataLoggingDataButton");
            FapiJobs.Until(_app, @"VolumeChanges\s+0\s+0\s");
        }

        [Fact]
        public void GetBabyBoomerEnableShowsTheAidsMode()
        {
            FapiJobs.Open(_app, "BabyBoomer/MaskMode");
            FapiJobs.Do(_app, "tap TA-EnableMaskModeButton|tap TA-GetBabyBoomerEnableButton");
            FapiJobs.Until(_app, "MaskMode #TA-BabyBoomerEnableValueLabel");
            FapiJobs.Do(_app, "tap TA-DisableMaskModeButton|tap TA-GetBabyBoomerEnableButton");
            FapiJobs.Until(_app, "Off #TA-BabyBoomerEnableValueLabel");
        }

        [Fact]
        public void MsbmOffTurnsTheBeamOff()
        {
            FapiJobs.Open(_app, "Manual Steerable Beam");
            FapiJobs.Do(_app, "enter TA-SetCurrentMsbmValueEntry 3|tap TA-SetMsbmValueButton|tap TA-GetMsbmActiveButton");
            FapiJobs.Until(_app, "True #TA-GetMsbmActiveValueLabel");
            FapiJobs.Do(_app, "tap TA-SetMsbmOffButton|tap TA-GetMsbmActiveButton");
            FapiJobs.Until(_app, "False #TA-GetMsbmActiveValueLabel");
        }

        [Fact]
        public void MigrationWritesTheValuesReadFromASideBackToIt()
        {
            FapiJobs.Open(_app, "Tinnitus Therapy");
            FapiJobs.Do(_app, "select TA-ProgramSlotPicker Hp2|enter TA-ConfiguredTinnitusMasterGainValueEntry 12|tap TA-SetTinnitusMasterGainValueButton|tap TA-GetTinnitusMasterGainValueButton");
            FapiJobs.Until(_app, "12 #TA-GetTinnitusMasterGainValueTextLabel");

            FapiJobs.Open(_app, "FAPI Data Migration");
            FapiJobs.Do(_app, "tap TA-GetAllFapiDataLeftButton");
            FapiJobs.Until(_app, @"Read [1-9]\d* FAPI Inputs for Left side; Was successful: True");
            LeftAid(FapiAccessType.Write, "TinnitusMasterGain", 5);
            FapiJobs.Do(_app, "tap TA-SetAllFapiDataLeftButton");
            FapiJobs.Until(_app, @"Written [1-9]\d* FAPI Inputs for Left side; Was successful: True");
            Assert.Equal(12, LeftAid(FapiAccessType.Read, "TinnitusMasterGain").Result.Single());
        }
    }
}
