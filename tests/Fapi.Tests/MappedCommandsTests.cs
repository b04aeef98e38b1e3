using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fapi.Core.Migration.MigrationCommands;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Models;
using SimulatedHearingAids;
using Xunit;

namespace Fapi.Tests
{
    /// <summary>Every HiCommand the FAPI screens and the BLE layer map to FAPI reaches the simulated aid and completes.</summary>
    public class MappedCommandsTests
    {
        [Fact]
        public async Task EachMappedHiCommand_CompletesAgainstTheSimulatedAid()
        {
            var locator = new Foundation.Core.BusinessLayer.Locator.Locator(new Microsoft.Extensions.DependencyInjection.ServiceCollection());
            var sc = new Foundation.Core.BusinessLayer.Locator.LocatorBasicServiceCollectionAdapter(locator);
            Foundation.Core.FoundationBase.Init(sc, locator); HiCommandsRegistration.Init(sc); Fapi.Core.Fapi.Init(sc, locator); locator.Build(); locator.RaiseLocatorIsInitialized();
            var queue = locator.Resolve<IHiCommandQueue>();
            var a = new SimulatedFapiHearingAid(new SimulatedBleDevice("s", true)); await a.Device.ConnectAsync(CancellationToken.None);
            var p = new Program { Id = ProgramId.Hp2 };
            var dto = new ClassBasedFrequencyOffsetDto { Car = new Dictionary<ClassBasedFrequencyBands, int> { { ClassBasedFrequencyBands.Band1, 3 }, { ClassBasedFrequencyBands.Band2, -2 } }, Music = new Dictionary<ClassBasedFrequencyBands, int>(), Relax = new Dictionary<ClassBasedFrequencyBands, int>(), Challenging = new Dictionary<ClassBasedFrequencyBands, int>() };
            var cmds = new List<IHiCommand>
            {
                new AcousticPairingHiCommandBuilder().WithAcousticPairingAdress(5).ForHearingAid(a).Build(),
                new FourBandEqualizerHiCommandBuilder().WithFourBandEqualizerValue(new Dictionary<EnumFourBandEqualizer,int>{{EnumFourBandEqualizer.GainBand1,1},{EnumFourBandEqualizer.GainBand2,2},{EnumFourBandEqualizer.GainBand3,3},{EnumFourBandEqualizer.GainBand4,4}}).ForHearingAid(a).Build(),
                new IntelliZoomHiCommandBuilder().WithIntelliZoomValue(IntelliZoomPosition.On).ForHearingAid(a).Build(),
                new LowBatteryIntervalHiCommandBuilder().WithLowBatteryIntervalValue(2).ForHearingAid(a).Build(),
                new MicMuteHiCommandBuilder().WithMicMuteValue(true).ForHearingAid(a).Build(),
                new RecMuteHiCommandBuilder().WithRecMuteValue(true).ForHearingAid(a).Build(),
                new NeleAudioStreamHiCommandBuilder().WithNeleAudioStreamValue(true).ForHearingAid(a).Build(),
                new PhoneClipRemoteMicHiCommandBuilder().WithPhoneClipRemoteMicValue(true).ForHearingAid(a).Build(),
                new TvBoxStreamHiCommandBuilder().WithTvBoxStreamValue(true).ForHearingAid(a).Build(),
                new PowerOnDelayHiCommandBuilder().WithPowerOnDelayValue(Delay.Medium).ForHearingAid(a).Build(),
                new SetBabyBoomerEnabledHiCommandBuilder().WithBabyBoomerEnableValue(BabyBoomerMode.MaskMode).ForHearingAid(a).Build(),
                new GetBabyBoomerAvailableHiCommand(a, null, ProgramId.Hp1),
                new GetGainLimitOffsetsHiCommandBuilder().ForHearingAid(a).Build(),
                new GetHiShellTypeHiCommandBuilder().ForHearingAid(a).Build(),
                new GetIsSuperPowerHiHiCommandBuilder().ForHearingAid(a).Build(),
                new GetLatestFitPacketPositionHiCommandBuilder().ForHearingAid(a).Build(),
                new GetMicModeHiCommandBuilder().ForHearingAid(a).Build(),
                new GetMsbmActiveHiCommandBuilder().ForHearingAid(a).Build(),
                new GetMsbmAllowedHiCommandBuilder().ForHearingAid(a).Build(),
                new GetNaturalFocusAvailableHiCommandBuilder().ForHearingAid(a).Build(),
                new GetOvdApplicationEnableHiCommandBuilder().ForHearingAid(a).Build(),
                new SetOvdStrengthHiCommandBuilder().WithDetectionStrength(OvdStrength.Medium).ForHearingAid(a).Build(),
                new GetOvdStrengthHiCommandBuilder().ForHearingAid(a).Build(),
                new GetOvdTrainingSuccessfulHiCommandBuilder().ForHearingAid(a).Build(),
                new ResetStoredDataLoggingDataHiCommandBuilder().ForHearingAid(a).Build(),
                new ResetStoredFitPacketDataHiCommandBuilder().ForHearingAid(a).Build(),
                new SetBabyBoomerAllowedHiCommandBuilder().WithBabyBoomerAllowedValue(true).ForHearingAid(a).Build(),
                new GetBabyBoomerAllowedHiCommandBuilder().ForHearingAid(a).Build(),
                new SetCbfsCr1OffsetHiCommandBuilder().WithClassBasedFrequencyOffsetDto(dto).ForHearingAid(a).Build(),
                new SetCbfsCr2OffsetHiCommandBuilder().WithClassBasedFrequencyOffsetDto(dto).ForHearingAid(a).Build(),
                new SetCbfsGainOffsetHiCommandBuilder().WithClassBasedFrequencyOffsetDto(dto).ForHearingAid(a).Build(),
                new GetCbfsGainOffsetHiCommandBuilder().ForHearingAid(a).Build(),
                new GetCbfsCr1OffsetHiCommandBuilder().ForHearingAid(a).Build(),
                new SetCbfsEnableHiCommandBuilder().ForHearingAid(a).Enable().Build(),
                new GetCbfsEnableHiCommandBuilder().ForHearingAid(a).Build(),
                new SetCbfsFreezeUnfreezeHiCommandBuilder().WithCbfsClass(CbfsClass.Music).ForHearingAid(a).Build(),
                new SetCurrentFitPacketOffsetHiCommandBuilder().WithOffset(7).ForHearingAid(a).Build(),
                new SetDigitalAssistantSettingsChangedHiCommandBuilder().ForHearingAid(a).SettingsHaveChanged().Build(),
                new GetDigitalAssistantSettingsChangedHiCommandBuilder().ForHearingAid(a).Build(),
                new SetMsbmOffHiCommandBuilder().ForHearingAid(a).Build(),
                new SetTinnitusNoiserMicHiCommandBuilder().ForHearingAid(a).ForProgram(p).Activate().Build(),
                new GetTinnitusNoiserMicHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusOceanWaveEnableHiCommandBuilder().ForHearingAid(a).ForProgram(p).Activate().Build(),
                new GetTinnitusOceanWaveEnableHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusOceanWaveSettingHiCommandBuilder().ForHearingAid(a).ForProgram(p).WithOceanWaveSetting((TinnitusOceanWaveSetting)1).Build(),
                new GetTinnitusOceanWaveSettingHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusOceanWaveSyncHiCommandBuilder().ForHearingAid(a).ForProgram(p).Activate().Build(),
                new GetTinnitusOceanWaveSyncHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusAvailabilityHiCommandBuilder().ForHearingAid(a).ForProgram(p).Activate().Build(),
                new GetTinnitusAvailabilityHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusMasterGainHiCommandBuilder().ForHearingAid(a).ForProgram(p).WithTinnitusMasterGainValue(12).Build(),
                new GetTinnitusMasterGainHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new SetTinnitusNoisePresetHiCommandBuilder().ForHearingAid(a).ForProgram(p).WithTinnitusNoisePresetValue((TinnitusNoisePreset)1).Build(),
                new GetTinnitusNoisePresetHiCommandBuilder().ForHearingAid(a).ForProgram(p).Build(),
                new GetDataLoggingHiCommandBuilder().ForHearingAid(a).Build(),
                new GetFitPacketHiCommandBuilder().WithFitPacketDto(new FitPacketDto()).ForHearingAid(a).Build(),
                new GetSnapshotHiCommandBuilder().ForHearingAid(a).Build(),
                new GetSystemOperationTimeHiCommandBuilder().ForHearingAid(a).Build(),
                new GetFapiRulesetHiCommand(a, null),
                new GetChannelGainInformationHiCommand(a, null),
                new GetConfigurationFileHiCommandBuilder().WithConfigFileDto(new Configuration()).ForHearingAid(a).Build(),
                new GetProgramSpecificInformationHiCommandBuilder().WithConfigFileDto(new Configuration()).ForHearingAid(a).Build(),
                new GetBrandIdentifierHiCommandBuilder().ForHearingAid(a).Build(),
                new GetPhysicalGainsHiCommandBuilder().ForHearingAid(a).Build(),
                new GetBroadbandGainLimitHiCommandBuilder().ForHearingAid(a).Build(),
                new GetDigitalAssistantAvailableHiCommandBuilder().ForHearingAid(a).Build(),
                new GetDigitalAssistantGuidHiCommandBuilder().ForHearingAid(a).Build(),
                new GetFourBandLevelMeterHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAcpEarHookHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAcpEarMoldHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAcpVentHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAudiogramDataAvailableHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAudiogramAcHiCommandBuilder().ForHearingAid(a).Build(),
                new GetReceiverTypePresetHiCommandBuilder().ForHearingAid(a).Build(),
                new GetExperienceLevelHiCommandBuilder().ForHearingAid(a).Build(),
                new GetAllFapiInputsHiCommandBuilder().ForHearingAid(a).WithAmountOfProgramsToBeRead(2).Build(),
                new SetAllFapiInputsHiCommandBuilder().ForHearingAid(a).WithFapiMigrationDtos(new List<Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure.FapiMigrationDto>()).Build(),
            };
            foreach (var c in cmds)
            {
                var tcs = new TaskCompletionSource<HiCommandProcessedArgs<object>>();
                queue.EnqueueHiCommand(new HiCommandArgsBuilder().AddHiCommand(c).WithCommandProcessedCallback(x => tcs.TrySetResult(x)).Build());
                var r = await tcs.Task.WaitAsync(TimeSpan.FromSeconds(5));
                Assert.True(r.CompletionSuccessful, $"{c.GetType().Name}: {r.Details}");
            }
        }
    }
}
