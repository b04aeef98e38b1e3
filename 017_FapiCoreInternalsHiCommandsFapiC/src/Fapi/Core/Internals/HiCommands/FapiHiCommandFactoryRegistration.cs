using System;
using System.Linq;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.HiCommands.FapiCommandImplementations;
using Fapi.Core.Internals.Migration;
using Fapi.Core.Migration.MigrationCommands;
using FapiAccessLayer;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Models;

namespace Fapi.Core.Internals.HiCommands
{
    /// <summary>Maps each HiCommand that runs over FAPI to the FAPI command(s) that carry it out.</summary>
    public class FapiHiCommandFactoryRegistration
    {
        private readonly IHiCommandFactory<FapiHiCommandBase> _fapiHiCommandFactory;
        private readonly IUnknownStepCallback _unknownStepCallback;
        private readonly IFapiMigrationService _fapiMigrationService;

        public FapiHiCommandFactoryRegistration(IHiCommandFactory<FapiHiCommandBase> fapiHiCommandFactory, IUnknownStepCallback unknownStepCallback,
            IFapiMigrationService fapiMigrationService)
        {
            _fapiHiCommandFactory = fapiHiCommandFactory;
            _unknownStepCallback = unknownStepCallback;
            _fapiMigrationService = fapiMigrationService;
        }

        public void RegisterFapiCommands()
        {
            var cb = _unknownStepCallback;

            // Reads: the FAPI command's result is the callback value.
            Map<GetGainLimitOffsetsHiCommand>(c => new GetGainLimitOffsetsFapiCommand(new GainValueCollection(), cb));
            Map<GetHiShellTypeHiCommand>(c => new GetHiShellTypeFapiCommand(cb));
            Map<GetIsSuperPowerHiHiCommand>(c => new GetIsSuperPowerHiFapiCommand(cb));
            Map<GetLatestFitPacketPositionHiCommand>(c => new GetLatestFitPacketPositionFapiCommand(cb));
            Map<GetMicModeHiCommand>(c => new GetMicModeFapiCommand(cb));
            Map<GetMsbmActiveHiCommand>(c => new GetMsbmActiveFapiCommand(cb));
            Map<GetMsbmAllowedHiCommand>(c => new GetMsbmAllowedFapiCommand(cb));
            Map<GetMsbmDirectionHiCommand>(c => new GetMsbmDirectionFapiCommand(cb));
            Map<GetNaturalFocusAvailableHiCommand>(c => new GetNaturalFocusAvailableFapiCommand(cb));
            Map<GetNaturalFocusStrengthPresetHiCommand>(c => new GetNaturalFocusStrengthPresetFapiCommand(cb));
            Map<GetOvdApplicationEnableHiCommand>(c => new GetOvdApplicationEnableFapiCommand(cb));
            Map<GetOvdStrengthHiCommand>(c => new GetOvdStrengthFapiCommand(cb));
            Map<GetOvdTrainingSuccessfulHiCommand>(c => new GetOvdTrainingSuccessfulFapiCommand(cb));
            Map<GetCbfsEnableHiCommand>(c => new GetCbfsEnableFapiCommand(cb));
            Map<GetCbfsGainOffsetHiCommand>(c => new GetCbfsOffsetFapiCommand(CbfsOffsetTable.Gain, cb));
            Map<GetCbfsCr1OffsetHiCommand>(c => new GetCbfsOffsetFapiCommand(CbfsOffsetTable.Cr1, cb));
            Map<GetCbfsCr2OffsetHiCommand>(c => new GetCbfsOffsetFapiCommand(CbfsOffsetTable.Cr2, cb));
            Map<GetTinnitusNoiserMicHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.NoiserMic, c.Program, cb));
            Map<GetTinnitusOceanWaveEnableHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.OceanWaveEnable, c.Program, cb));
            Map<GetTinnitusOceanWaveSettingHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.OceanWaveSetting, c.Program, cb));
            Map<GetTinnitusOceanWaveSyncHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.OceanWaveSync, c.Program, cb));
            Map<GetTinnitusAvailabilityHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.Availability, c.Program, cb));
            Map<GetTinnitusMasterGainHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.MasterGain, c.Program, cb));
            Map<GetTinnitusNoisePresetHiCommand>(c => new GetTinnitusSettingFapiCommand(TinnitusSetting.NoisePreset, c.Program, cb));
            Map<GetBabyBoomerAllowedHiCommand>(c => new GetBabyBoomerAllowedFapiCommand(cb));
            Map<GetBabyBoomerEnabledHiCommand>(c => new GetBabyBoomerEnabledFapiCommand(cb));
            Map<GetDigitalAssistantSettingsChangedHiCommand>(c => new GetDigitalAssistantSettingsChangedFapiCommand(cb));
            Map<GetDataLoggingHiCommand>(c => new GetDataLoggingFapiCommand(cb));
            Map<GetFitPacketHiCommand>(c => new GetFitPacketFapiCommand(c.FitPacketDto, cb));
            Map<GetSnapshotHiCommand>(c => new GetSnapshotFapiCommand(cb));
            Map<GetSystemOperationTimeHiCommand>(c => new GetSystemOperationTimeFapiCommand(cb));
            Map<GetBrandIdentifierHiCommand>(c => new GetBrandIdentifierFapiCommand(cb));
            Map<GetPhysicalGainsHiCommand>(c => new GetChannelGainValueFapiCommand(true, cb));
            Map<GetBroadbandGainLimitHiCommand>(c => new GetChannelGainValueFapiCommand(false, cb));
            Map<GetDigitalAssistantAvailableHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.Available, cb));
            Map<GetDigitalAssistantGuidHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.Guid, cb));
            Map<GetFourBandLevelMeterHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.FourBandLevelMeter, cb));
            Map<GetAcpEarHookHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.AcpEarHook, cb));
            Map<GetAcpEarMoldHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.AcpEarMold, cb));
            Map<GetAcpVentHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.AcpVent, cb));
            Map<GetAudiogramDataAvailableHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.AudiogramDataAvailable, cb));
            Map<GetAudiogramAcHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.AudiogramAc, cb));
            Map<GetReceiverTypePresetHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.ReceiverTypePreset, cb));
            Map<GetExperienceLevelHiCommand>(c => new GetDigitalAssistantValueFapiCommand(DigitalAssistantValue.ExperienceLevel, cb));

            // Settings of the FAPI screens: the FAPI command's result (error code or step) is the callback value.
            Map<ResetStoredDataLoggingDataHiCommand>(c => new ResetStoredDataLoggingDataFapiCommand(cb));
            Map<ResetStoredFitPacketDataHiCommand>(c => new ResetStoredFitPacketDataFapiCommand(cb));
            Map<SetBabyBoomerAllowedHiCommand>(c => new SetBabyBoomerAllowedFapiCommand(c.BabyBoomerAllowedValue, cb));
            Map<SetCbfsCr1OffsetHiCommand>(c => new SetCbfsCr1OffsetFapiCommand(c.ClassBasedFrequencyOffsetDto, cb));
            Map<SetCbfsCr2OffsetHiCommand>(c => new SetCbfsCr2OffsetFapiCommand(c.ClassBasedFrequencyOffsetDto, cb));
            Map<SetCbfsGainOffsetHiCommand>(c => new SetCbfsGainOffsetFapiCommand(c.ClassBasedFrequencyOffsetDto, cb));
            Map<SetCbfsEnableHiCommand>(c => new SetCbfsEnableFapiCommand(c.Enabled, cb));
            Map<SetCbfsFreezeUnfreezeHiCommand>(c => new SetCbfsFreezeUnfreezeFapiCommand(c.CbfsClass, cb));
            Map<SetCurrentFitPacketOffsetHiCommand>(c => new SetCurrentFitPacketOffsetFapiCommand(c.Offset, cb));
            Map<SetDigitalAssistantSettingsChangedHiCommand>(c => new SetDigitalAssistantSettingsChangedFapiCommand(c.SettingsChanged, cb));
            Map<SetMsbmDirectionHiCommand>(c => new SetMsbmDirectionFapiCommand(c.Direction, cb));
            Map<SetMsbmOffHiCommand>(c => new SetMsbmOffFapiCommand(cb));
            Map<SetNaturalFocusStrengthPresetHiCommand>(c => new SetNaturalFocusStrengthPresetFapiCommand(c.NaturalFocusStrengthPreset, cb));
            Map<SetOvdStrengthHiCommand>(c => new SetOvdStrengthFapiCommand(c.DetectionStrength, cb));
            Map<SetTinnitusNoiserMicHiCommand>(c => new SetTinnitusNoiserMicFapiCommand(c.Program, c.Activated, cb));
            Map<SetTinnitusOceanWaveEnableHiCommand>(c => new SetTinnitusOceanWaveEnableFapiCommand(c.Program, c.Activated, cb));
            Map<SetTinnitusOceanWaveSettingHiCommand>(c => new SetTinnitusOceanWaveSettingFapiCommand(c.Program, c.OceanWaveSetting, cb));
            Map<SetTinnitusAvailabilityHiCommand>(c => new SetTinnitusSettingFapiCommand(TinnitusSetting.Availability, c.Program, c.Activated ? 1 : 0, cb));
            Map<SetTinnitusMasterGainHiCommand>(c => new SetTinnitusSettingFapiCommand(TinnitusSetting.MasterGain, c.Program, c.TinnitusMasterGainValue, cb));
            Map<SetTinnitusNoisePresetHiCommand>(c => new SetTinnitusSettingFapiCommand(TinnitusSetting.NoisePreset, c.Program, (int)c.TinnitusNoisePresetValue, cb));
            Map<SetTinnitusOceanWaveSyncHiCommand>(c => new SetTinnitusOceanWaveSyncFapiCommand(c.Activated, cb));

            // Commands of the BLE layer, whose callers take a bool (true: the device accepted it).
            Map<AcousticPairingHiCommand>(c => Succeeded(new SetArcPairingAddressFapiCommand(c.AcousticPairingAddress, cb), true));
            Map<FourBandEqualizerHiCommand>(c => Succeeded(new SetFourBandEqualizerFapiCommand(c.FourBandEqualizerValue, cb), true));
            Map<IntelliZoomHiCommand>(c => Succeeded(new SetIntelliZoomFapiCommand(
                c.IntelliZoomValue == IntelliZoomPosition.On ? IntelliZoom.On : IntelliZoom.Off, cb), true));
            Map<LowBatteryIntervalHiCommand>(c => Succeeded(new SetBatteryIndicatorIntervalFapiCommand((IndicatorBatteryInterval)c.LowBatteryIntervalValue, cb), false));
            Map<MicMuteHiCommand>(c => Succeeded(new SetMicrophoneMuteStatusFapiCommand(c.MicMuteValue, cb), true));
            Map<RecMuteHiCommand>(c => Succeeded(new SetReceiverMuteStateFapiCommand(c.RecMuteValue, cb), true));
            Map<NeleAudioStreamHiCommand>(c => Succeeded(new SetAudioStreamingNeleStateFapiCommand(c.NeleAudioStreamValue, cb), false));
            Map<PhoneClipRemoteMicHiCommand>(c => Succeeded(new SetAudioStreamingRemoteMicStateFapiCommand(c.PhoneClipRemoteMicValue, cb), true));
            Map<TvBoxStreamHiCommand>(c => Succeeded(new SetAudioStreamingTvBoxStateFapiCommand(c.TvBoxStreamValue, cb), true));
            Map<PowerOnDelayHiCommand>(c => Succeeded(new SetPowerOnDelayFapiCommand(
                (PowerOnDelay)Enum.Parse(typeof(PowerOnDelay), c.PowerOnDelayValue.ToString()), cb), false));
            Map<SetBabyBoomerEnabledHiCommand>(c => new SetBabyBoomerEnabledFapiCommand(c.BabyBoomerEnableValue, cb));
            Map<GetBabyBoomerAvailableHiCommand>(c => new GetMaskModeSupportedFapiCommand(cb));
            Map<GetFapiRulesetHiCommand>(c => new GetFapiRulesetFapiCommand(cb));
            Map<GetChannelGainInformationHiCommand>(c => new GetChannelGainInformationFapiCommand(cb));

            // The configuration the BLE layer reads after connecting: IntelliZoom availability, then
            // one program per active hearing program of the aid.
            Map<GetConfigurationFileHiCommand>(c => new FapiResultCommand(new GetIntelliZoomAvailabilityFapiCommand(cb), available =>
            {
                c.ConfigFileDto.IntelliZoomAvailable = (bool)available;
                return c.ConfigFileDto;
            }));
            Map<GetProgramSpecificInformationHiCommand>(c => new FapiResultCommand(new GetNumberOfHearingProgramsFapiCommand(cb), count =>
            {
                c.ConfigFileDto.Programs = Enumerable.Range(0, Convert.ToInt32(count))
                    .Select(p => new Program { Id = (ProgramId)p })
                    .ToList();
                return c.ConfigFileDto;
            }));

            // Moving the FAPI inputs from one hearing aid to another.
            Map<GetAllFapiInputsHiCommand>(c => new GetAllFapiInputsFapiCommand(_fapiMigrationService.GetMigratableInputs(), c.AmountOfProgramsToBeRead));
            Map<SetAllFapiInputsHiCommand>(c => new SetAllFapiInputsFapiCommand(c.FapiMigrationDtos));
        }

        private static FapiHiCommandBase Succeeded(FapiHiCommandBase fapiCommand, bool returnsErrorCode) =>
            new FapiSucceededCommand(fapiCommand, returnsErrorCode);

        private void Map<THiCommand>(Func<THiCommand, FapiHiCommandBase> createFapiCommand) where THiCommand : IHiCommand
        {
            _fapiHiCommandFactory.RegisterCommandFactoryMapping(new HiCommandFactoryMapping<FapiHiCommandBase>
            {
                HiCommandType = typeof(THiCommand),
                CommandResolveFunc = args =>
                {
                    args.HiCommandBuffer.Add(createFapiCommand((THiCommand)args.HiCommand));
                    return args.HiCommandBuffer;
                }
            });
        }
    }
}
