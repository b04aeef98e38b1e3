using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Host;
using SimulatedHearingAids;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The FAPI debug screens, from the program's start with the simulated hearing system selected
    /// (one start for the class; each job goes back to the debug list first).
    /// </summary>
    public class FapiJobTests : IClassFixture<FapiJobTests.Started>
    {
        public class Started
        {
            public Started()
            {
                SimulatedBleRadio.Reset();
                App = FapiJobs.StartWithHearingSystem();
            }

            public HostSession App { get; }
        }

        private readonly HostSession _app;

        public FapiJobTests(Started started)
        {
            _app = started.App;
        }

        [Theory]
        [InlineData("Acoustic Coupling", "5 AcpEarHook ClientOutput 3 4", "tap TA-GetEarhookButton", "3 #TA-EarhookValueLeftLabel|4 #TA-EarhookValueRightLabel")]
        [InlineData("Audiogram", "5 AudiogramDataAvailable ClientOutput 1 1", "tap TA-GetAudiogramDataAvailableButton", "True #TA-AudiogramDataAvailableLabel")]
        [InlineData("Automatic Receiver Detection", "5 ReceiverTypePreset ClientOutput 2 2", "tap TA-GetReceiverTypePresetButton", "2 #TA-ReceiverTypePresetLabel")]
        [InlineData("Channel Gain", "2 BroadbandGainLimit ClientOutput 6 6", "tap TA-GetBroadbandGainLimitButton", "6 #TA-BroadbandGainLimitValueLabel")]
        [InlineData("Class Bases Frequency Shaping", "", "enter @20 abc|tap TA-SetCbfsCr1OffsetButton|tap TA-EnableCbfsButton|tap TA-GetCbfsEnableButton", "True #TA-IsCbfsEnabledLabel")]
        [InlineData("Data Logging", "", "", "- FitPacket|- DataLogging|- Snapshot")]
        [InlineData("Digital Assistant", "", "tap TA-SetDigitalAssistantSettingsChangedButton|tap TA-GetDigitalAssistantSettingsChangedButton", "True #TA-DigitalAssistantSettingsAreChangedLabel")]
        [InlineData("Fitting Parameters", "5 ExperienceLevel ClientOutput 2 2", "tap TA-GetExperienceLevelButton", "2 #TA-ExperienceLevelLabel")]
        [InlineData("FW System Configuration", "7 BrandIdentifier ClientOutput 4 4", "tap TA-GetBrandIdentifierButton", "4 #TA-BrandIdentifierLabel")]
        [InlineData("General Hearing Instrument Description", "7 ShellType ClientOutput 1 1", "tap TA-GetHiShellTypeButton", "Custom #TA-HiShellTypeLabel")]
        [InlineData("Mic Mode", "10 MicMode ClientInput 2 2", "tap TA-GetMicModeButton", "2 #TA-MicModeLabel")]
        [InlineData("Natural Focus", "", "select TA-NaturalFocusStrengthPresetPicker High|tap TA-SetNaturalFocusStrengthPresetButton|tap TA-GetNaturalFocusStrengthPresetButton", "High #TA-NaturalFocusStrengthPresetLabel")]
        [InlineData("Own Voice Detection", "", "select TA-OvdStrengthPicker High|tap TA-SetOvdStrengthButton|tap TA-GetOvdStrengthButton", "High #TA-OvdStrengthLabel")]
        public void DigitalAssistantScreenShowsTheAidsValue(string screen, string held, string commands, string shown)
        {
            var parts = held.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 5)
            {
                FapiJobs.Hold(int.Parse(parts[0]), parts[1], Enum.Parse<FapiParameterType>(parts[2]), double.Parse(parts[3]), double.Parse(parts[4]));
            }

            Assert.Contains("- " + screen, FapiJobs.Open(_app, "Digital Assistant Services"));
            FapiJobs.Do(_app, "tap " + screen + "|" + commands);
            FapiJobs.Until(_app, shown.Split('|'));
        }

        [Fact]
        public void ExtendedDataCollectionTablesShowBothAids()
        {
            FapiJobs.Hold(4, "SnapshotHp", FapiParameterType.ClientInput, 2, 3);
            FapiJobs.Open(_app, "Extended Data Collection", "Snapshot");
            FapiJobs.Do(_app, "tap TA-GetSnapshotButton");
            FapiJobs.Until(_app, @"ActiveProgram\s+2\s+3\b");
            FapiJobs.Open(_app, "Extended Data Collection", "FitPacket");
            FapiJobs.Do(_app, "tap TA-GetFitPacketButton");
            FapiJobs.Until(_app, @"MobilityClass__9\s+0\s+0\s");
            FapiJobs.Open(_app, "Extended Data Collection", "DataLogging");
            FapiJobs.Do(_app, "tap TA-GetDataLoggingDataButton");
            FapiJobs.Until(_app, @"ProgramUsageMinutes__5\s+0\s+0");
        }

        [Fact]
        public void BabyBoomerScreenShowsAllowedAndAvailable()
        {
            FapiJobs.Open(_app, "BabyBoomer/MaskMode");
            FapiJobs.Do(_app, "tap TA-SetBabyBoomerAllowed|tap TA-GetBabyBoomerAllowedButton|tap TA-GetBabyBoomerAvailableButton|tap TA-GetMaskModeAvailableButton");
            FapiJobs.Until(_app, "True #TA-BabyBoomerAllowedValueLabel", "True #TA-BabyBoomerAvailableValueLabel", "True #TA-MaskModeAvailableValueLabel");
            FapiJobs.Do(_app, "tap TA-SetBabyBoomerDisallowed|tap TA-GetBabyBoomerAllowedButton");
            FapiJobs.Until(_app, "False #TA-BabyBoomerAllowedValueLabel");
        }

        [Fact]
        public void ManualSteerableBeamShowsTheDirectionSet()
        {
            FapiJobs.Open(_app, "Manual Steerable Beam");
            FapiJobs.Do(_app, "tap TA-GetMsbmAllowedButton|enter TA-SetCurrentMsbmValueEntry 3|tap TA-SetMsbmValueButton|tap TA-GetMsbmValueButton");
            FapiJobs.Until(_app, "True #TA-GetMsbmAllowedValueLabel", "3 #TA-GetMsbmValueValueLabel");
        }

        [Fact]
        public void FapiDataMigrationReadsOneEarAndWritesItBack()
        {
            FapiJobs.Open(_app, "FAPI Data Migration");
            FapiJobs.Do(_app, "tap TA-GetAllFapiDataLeftButton");
            FapiJobs.Until(_app, @"Read \d+ FAPI Inputs for Left side; Was successful: True");
            FapiJobs.Do(_app, "tap TA-SetAllFapiDataLeftButton");
            FapiJobs.Until(_app, @"Written \d+ FAPI Inputs for Left side; Was successful: True");
        }

        [Fact]
        public void TinnitusTherapySetsAreSeenByTheGetsOfTheirProgram()
        {
            FapiJobs.Open(_app, "Tinnitus Therapy");
            FapiJobs.Do(_app, "select TA-ProgramSlotPicker Hp2|tap TA-SetTinnitusNoiserStateOnButton|tap TA-GetTinnitusNoiserStateButton"
                + "|tap TA-SetTinnitusNoiserMicStateOnButton|tap TA-GetTinnitusNoiserMicStateButton|tap TA-SetTinnitusOceanWaveStateOnButton"
                + "|tap TA-GetTinnitusOceanWaveStateButton|select TA-OceanWaveSettingPicker Fast|tap TA-SetTinnitusOceanWaveSettingStateButton"
                + "|tap TA-GetTinnitusOceanWaveSettingStateButton|tap TA-SetTinnitusOceanWaveSyncStateOnButton|tap TA-GetTinnitusOceanWaveSyncStateButton"
                + "|select TA-NoisePresetPicker Preset3|tap TA-SetTinnitusNoisePresetStateButton|tap TA-GetTinnitusNoisePresetStateButton"
                + "|enter TA-ConfiguredTinnitusMasterGainValueEntry 12|tap TA-SetTinnitusMasterGainValueButton|tap TA-GetTinnitusMasterGainValueButton");
            FapiJobs.Until(_app, "True #TA-GetTinnitusNoiserStateTextLabel", "True #TA-GetTinnitusNoiserMicStateTextLabel", "True #TA-GetTinnitusOceanWaveStateTextLabel",
                "Fast #TA-GetTinnitusOceanWaveSettingStateTextLabel", "True #TA-GetTinnitusOceanWaveSyncStateTextLabel",
                "Preset3 #TA-GetTinnitusNoisePresetStateTextLabel", "12 #TA-GetTinnitusMasterGainValueTextLabel");
            FapiJobs.Do(_app, "select TA-ProgramSlotPicker Hp3|tap TA-GetTinnitusMasterGainValueButton");
            FapiJobs.Until(_app, "0 #TA-GetTinnitusMasterGainValueTextLabel");
            Assert.Contains("== Channel Gain ==", FapiJobs.Do(_app, "tap TA-NavigateToChannelGainConfigurationButton"));
        }

        [Fact]
        public void UnknownStepInputsShowEachAidsReadsAndTheCallbacks()
        {
            FapiJobs.Hold(7, "ShellType", FapiParameterType.ClientOutput, 1, 20);
            FapiJobs.Open(_app, "Unknown Step Inputs");
            FapiJobs.Do(_app, "tap Read data once");
            FapiJobs.Until(_app, @"Right Data:\s+\S+ FittingParameters: \d+\s+\S+ GeneralHearingInstrumentDescription: Custom\s+\S+ FittingParameters: \d+\s+\S+ GeneralHearingInstrumentDescription: Unknown",
                @"Received Callbacks:\s+\S+ 7/ShellType/ClientOutput: 20");
            Assert.Contains("[Start continuous reading] (disabled)", FapiJobs.Do(_app, "tap Start continuous reading"));
            Assert.DoesNotContain("(disabled)", FapiJobs.Do(_app, "tap Stop continuous reading"));
        }

        [Fact]
        public void CommandQueueConfigurationPausesALaneAndSetsItsInterval()
        {
            try
            {
                FapiJobs.Open(_app, "Command Queue Configuration");
                FapiJobs.Do(_app, "select CommandQueueChannelPicker LowPrioTimed|tap CommandQueuePauseChannelButton|enter CommandQueueLowPrioTimedIntervalEntry 250|tap CommandQueueSetIntervalButton");
                FapiJobs.Open(_app, "Digital Assistant Services", "Acoustic Coupling");
                FapiJobs.Do(_app, "tap TA-GetVentButton");
                FapiJobs.Open(_app, "Command Queue Configuration");
                FapiJobs.Until(_app, "LowPrioTimed: paused, 1 pending", "#CommandQueueLowPrioTimedIntervalEntry] 250");
                FapiJobs.Do(_app, "select CommandQueueChannelPicker LowPrioTimed|tap CommandQueueResumeChannelButton");
                FapiJobs.UntilAfter(_app, "tap CommandQueueRefreshButton", "LowPrioTimed: running, 0 pending");
            }
            finally
            {
                FapiJobs.Open(_app, "Command Queue Configuration");
                FapiJobs.Do(_app, "select CommandQueueChannelPicker LowPrioTimed|tap CommandQueueResumeChannelButton|enter CommandQueueLowPrioTimedIntervalEntry 1000|tap CommandQueueSetIntervalButton");
            }
        }
    }

    public class FapiFailedCommandJobTest
    {
        [Fact]
        public void ACommandForADisconnectedAidShowsFailedOnItsSide()
        {
            try
            {
                SimulatedBleRadio.Reset();
                var app = FapiJobs.StartWithHearingSystem();
                SimulatedBleRadio.Devices.First(aid => !aid.IsLeft).Disconnect();
                FapiJobs.Open(app, "Unknown Step Inputs");
                FapiJobs.Do(app, "tap Read data once");
                FapiJobs.Until(app, @"Right Data:\s+\S+ FittingParameters: 0\s+\S+ GeneralHearingInstrumentDescription: Standard\s+\S+ FittingParameters: failed");
            }
            finally
            {
                SimulatedBleRadio.Reset();
            }
        }
    }

    /// <summary>The program's start and the steps the FAPI jobs share.</summary>
    public static class FapiJobs
    {
        /// <summary>From the start to the debug list, with the simulated pair selected on "Activity Detection Test".</summary>
        public static HostSession StartWithHearingSystem()
        {
            var app = Program.StartAtDebugList();
            app.Run("tap Activity Detection Test");
            app.Run("tap FindHearingAidsButton");
            app.Run("tap HA Left / HA Right");
            Until(app, "Connected");
            return app;
        }

        /// <summary>Back to the debug list, then the taps of <paramref name="path"/>.</summary>
        public static string Open(HostSession app, params string[] path)
        {
            var screen = app.Run("show");
            for (var back = 0; back < 8 && !screen.StartsWith("== Debug =="); back++)
            {
                screen = app.Run("back");
            }

            foreach (var step in path)
            {
                screen = app.Run("tap " + step);
                Assert.DoesNotContain("! ", screen.Split('\n')[0]);
            }

            return screen;
        }

        /// <summary>Runs the '|'-separated commands.</summary>
        public static string Do(HostSession app, string commands)
        {
            var screen = string.Empty;
            foreach (var command in commands.Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                screen = app.Run(command);
                Assert.DoesNotContain("! ", screen.Split('\n')[0]);
            }

            return screen;
        }

        /// <summary>The screen once it matches every pattern (the aids answer on the queue's thread; LowPrioTimed waits its interval).</summary>
        public static string Until(HostSession app, params string[] patterns) => UntilAfter(app, "show", patterns);

        public static string UntilAfter(HostSession app, string command, params string[] patterns)
        {
            var watch = Stopwatch.StartNew();
            var screen = app.Run(command);
            while (!patterns.All(p => Regex.IsMatch(screen, p)) && watch.ElapsedMilliseconds < 5000)
            {
                screen = app.Run(command);
            }

            foreach (var pattern in patterns)
            {
                Assert.True(Regex.IsMatch(screen, pattern), pattern + " is not on the screen:\n" + screen);
            }

            return screen;
        }

        /// <summary>What the simulated aids hold, left and right, as a fitting would have written it.</summary>
        public static void Hold(int service, string key, FapiParameterType type, double left, double right)
        {
            foreach (var aid in SimulatedBleRadio.Devices)
            {
                var request = new FapiRequest { SettingType = FapiSettingType.Permanent };
                request.Entries.Add(new FapiRequestEntry
                {
                    ServiceId = service, Key = key, ParameterType = type, Access = FapiAccessType.Write,
                    Values = new[] { aid.IsLeft ? left : right }
                });
                aid.Fapi.Process(request);
            }
        }
    }
}
