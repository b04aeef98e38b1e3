// Fluent builders of the HiCommands (hearing aid or hearing system, then the values).
using System.Collections.Generic;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;
using Foundation.Core.Models;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class AcousticPairingHiCommandBuilder : HiCommandBuilderBase<AcousticPairingHiCommandBuilder>
    {
        private byte _acousticPairingAddress;

        public AcousticPairingHiCommandBuilder WithAcousticPairingAdress(byte value)
        {
            _acousticPairingAddress = value;
            return this;
        }

        public AcousticPairingHiCommand Build()
        {
            return new AcousticPairingHiCommand(HearingAid, OtherHearingAid, _acousticPairingAddress);
        }
    }

    public class EnableMaskModeHiCommandBuilder : HiCommandBuilderBase<EnableMaskModeHiCommandBuilder>
    {
        private IList<double> _channelGainValues;

        public EnableMaskModeHiCommandBuilder WithChannelGainValues(IList<double> value)
        {
            _channelGainValues = value;
            return this;
        }

        public EnableMaskModeHiCommand Build()
        {
            return new EnableMaskModeHiCommand(HearingAid, OtherHearingAid, _channelGainValues);
        }
    }

    public class FourBandEqualizerHiCommandBuilder : HiCommandBuilderBase<FourBandEqualizerHiCommandBuilder>
    {
        private IDictionary<EnumFourBandEqualizer, int> _fourBandEqualizerValue;

        public FourBandEqualizerHiCommandBuilder WithFourBandEqualizerValue(IDictionary<EnumFourBandEqualizer, int> value)
        {
            _fourBandEqualizerValue = value;
            return this;
        }

        public FourBandEqualizerHiCommand Build()
        {
            return new FourBandEqualizerHiCommand(HearingAid, OtherHearingAid, _fourBandEqualizerValue);
        }
    }

    public class GetAcpEarHookHiCommandBuilder : HiCommandBuilderBase<GetAcpEarHookHiCommandBuilder>
    {
        public GetAcpEarHookHiCommand Build()
        {
            return new GetAcpEarHookHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetAcpEarMoldHiCommandBuilder : HiCommandBuilderBase<GetAcpEarMoldHiCommandBuilder>
    {
        public GetAcpEarMoldHiCommand Build()
        {
            return new GetAcpEarMoldHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetAcpVentHiCommandBuilder : HiCommandBuilderBase<GetAcpVentHiCommandBuilder>
    {
        public GetAcpVentHiCommand Build()
        {
            return new GetAcpVentHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetAudiogramAcHiCommandBuilder : HiCommandBuilderBase<GetAudiogramAcHiCommandBuilder>
    {
        public GetAudiogramAcHiCommand Build()
        {
            return new GetAudiogramAcHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetAudiogramDataAvailableHiCommandBuilder : HiCommandBuilderBase<GetAudiogramDataAvailableHiCommandBuilder>
    {
        public GetAudiogramDataAvailableHiCommand Build()
        {
            return new GetAudiogramDataAvailableHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetBabyBoomerAllowedHiCommandBuilder : HiCommandBuilderBase<GetBabyBoomerAllowedHiCommandBuilder>
    {
        public GetBabyBoomerAllowedHiCommand Build()
        {
            return new GetBabyBoomerAllowedHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetBabyBoomerEnabledHiCommandBuilder : HiCommandBuilderBase<GetBabyBoomerEnabledHiCommandBuilder>
    {
        public GetBabyBoomerEnabledHiCommand Build()
        {
            return new GetBabyBoomerEnabledHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetBrandIdentifierHiCommandBuilder : HiCommandBuilderBase<GetBrandIdentifierHiCommandBuilder>
    {
        public GetBrandIdentifierHiCommand Build()
        {
            return new GetBrandIdentifierHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetBroadbandGainLimitHiCommandBuilder : HiCommandBuilderBase<GetBroadbandGainLimitHiCommandBuilder>
    {
        public GetBroadbandGainLimitHiCommand Build()
        {
            return new GetBroadbandGainLimitHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetCbfsCr1OffsetHiCommandBuilder : HiCommandBuilderBase<GetCbfsCr1OffsetHiCommandBuilder>
    {
        public GetCbfsCr1OffsetHiCommand Build()
        {
            return new GetCbfsCr1OffsetHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetCbfsCr2OffsetHiCommandBuilder : HiCommandBuilderBase<GetCbfsCr2OffsetHiCommandBuilder>
    {
        public GetCbfsCr2OffsetHiCommand Build()
        {
            return new GetCbfsCr2OffsetHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetCbfsEnableHiCommandBuilder : HiCommandBuilderBase<GetCbfsEnableHiCommandBuilder>
    {
        public GetCbfsEnableHiCommand Build()
        {
            return new GetCbfsEnableHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetCbfsGainOffsetHiCommandBuilder : HiCommandBuilderBase<GetCbfsGainOffsetHiCommandBuilder>
    {
        public GetCbfsGainOffsetHiCommand Build()
        {
            return new GetCbfsGainOffsetHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetConfigurationFileHiCommandBuilder : HiCommandBuilderBase<GetConfigurationFileHiCommandBuilder>
    {
        private Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration _configFileDto;

        public GetConfigurationFileHiCommandBuilder WithConfigFileDto(Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration value)
        {
            _configFileDto = value;
            return this;
        }

        public GetConfigurationFileHiCommand Build()
        {
            return new GetConfigurationFileHiCommand(HearingAid, OtherHearingAid, _configFileDto);
        }
    }

    public class GetDataLoggingHiCommandBuilder : HiCommandBuilderBase<GetDataLoggingHiCommandBuilder>
    {
        public GetDataLoggingHiCommand Build()
        {
            return new GetDataLoggingHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetDigitalAssistantAvailableHiCommandBuilder : HiCommandBuilderBase<GetDigitalAssistantAvailableHiCommandBuilder>
    {
        public GetDigitalAssistantAvailableHiCommand Build()
        {
            return new GetDigitalAssistantAvailableHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetDigitalAssistantGuidHiCommandBuilder : HiCommandBuilderBase<GetDigitalAssistantGuidHiCommandBuilder>
    {
        public GetDigitalAssistantGuidHiCommand Build()
        {
            return new GetDigitalAssistantGuidHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetDigitalAssistantSettingsChangedHiCommandBuilder : HiCommandBuilderBase<GetDigitalAssistantSettingsChangedHiCommandBuilder>
    {
        public GetDigitalAssistantSettingsChangedHiCommand Build()
        {
            return new GetDigitalAssistantSettingsChangedHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetExperienceLevelHiCommandBuilder : HiCommandBuilderBase<GetExperienceLevelHiCommandBuilder>
    {
        public GetExperienceLevelHiCommand Build()
        {
            return new GetExperienceLevelHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetFitPacketHiCommandBuilder : HiCommandBuilderBase<GetFitPacketHiCommandBuilder>
    {
        private FitPacketDto _fitPacketDto;

        public GetFitPacketHiCommandBuilder WithFitPacketDto(FitPacketDto value)
        {
            _fitPacketDto = value;
            return this;
        }

        public GetFitPacketHiCommand Build()
        {
            return new GetFitPacketHiCommand(HearingAid, OtherHearingAid, _fitPacketDto);
        }
    }

    public class GetFourBandLevelMeterHiCommandBuilder : HiCommandBuilderBase<GetFourBandLevelMeterHiCommandBuilder>
    {
        public GetFourBandLevelMeterHiCommand Build()
        {
            return new GetFourBandLevelMeterHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetGainLimitOffsetsHiCommandBuilder : HiCommandBuilderBase<GetGainLimitOffsetsHiCommandBuilder>
    {
        public GetGainLimitOffsetsHiCommand Build()
        {
            return new GetGainLimitOffsetsHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetHiShellTypeHiCommandBuilder : HiCommandBuilderBase<GetHiShellTypeHiCommandBuilder>
    {
        public GetHiShellTypeHiCommand Build()
        {
            return new GetHiShellTypeHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetIsSuperPowerHiHiCommandBuilder : HiCommandBuilderBase<GetIsSuperPowerHiHiCommandBuilder>
    {
        public GetIsSuperPowerHiHiCommand Build()
        {
            return new GetIsSuperPowerHiHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetLatestFitPacketPositionHiCommandBuilder : HiCommandBuilderBase<GetLatestFitPacketPositionHiCommandBuilder>
    {
        public GetLatestFitPacketPositionHiCommand Build()
        {
            return new GetLatestFitPacketPositionHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetMicModeHiCommandBuilder : HiCommandBuilderBase<GetMicModeHiCommandBuilder>
    {
        public GetMicModeHiCommand Build()
        {
            return new GetMicModeHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetMsbmActiveHiCommandBuilder : HiCommandBuilderBase<GetMsbmActiveHiCommandBuilder>
    {
        public GetMsbmActiveHiCommand Build()
        {
            return new GetMsbmActiveHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetMsbmAllowedHiCommandBuilder : HiCommandBuilderBase<GetMsbmAllowedHiCommandBuilder>
    {
        public GetMsbmAllowedHiCommand Build()
        {
            return new GetMsbmAllowedHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetMsbmDirectionHiCommandBuilder : HiCommandBuilderBase<GetMsbmDirectionHiCommandBuilder>
    {
        public GetMsbmDirectionHiCommand Build()
        {
            return new GetMsbmDirectionHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetNaturalFocusAvailableHiCommandBuilder : HiCommandBuilderBase<GetNaturalFocusAvailableHiCommandBuilder>
    {
        public GetNaturalFocusAvailableHiCommand Build()
        {
            return new GetNaturalFocusAvailableHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetNaturalFocusStrengthPresetHiCommandBuilder : HiCommandBuilderBase<GetNaturalFocusStrengthPresetHiCommandBuilder>
    {
        public GetNaturalFocusStrengthPresetHiCommand Build()
        {
            return new GetNaturalFocusStrengthPresetHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetOvdApplicationEnableHiCommandBuilder : HiCommandBuilderBase<GetOvdApplicationEnableHiCommandBuilder>
    {
        public GetOvdApplicationEnableHiCommand Build()
        {
            return new GetOvdApplicationEnableHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetOvdStrengthHiCommandBuilder : HiCommandBuilderBase<GetOvdStrengthHiCommandBuilder>
    {
        public GetOvdStrengthHiCommand Build()
        {
            return new GetOvdStrengthHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetOvdTrainingSuccessfulHiCommandBuilder : HiCommandBuilderBase<GetOvdTrainingSuccessfulHiCommandBuilder>
    {
        public GetOvdTrainingSuccessfulHiCommand Build()
        {
            return new GetOvdTrainingSuccessfulHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetPhysicalGainsHiCommandBuilder : HiCommandBuilderBase<GetPhysicalGainsHiCommandBuilder>
    {
        public GetPhysicalGainsHiCommand Build()
        {
            return new GetPhysicalGainsHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetProgramSpecificInformationHiCommandBuilder : HiCommandBuilderBase<GetProgramSpecificInformationHiCommandBuilder>
    {
        private Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration _configFileDto;

        public GetProgramSpecificInformationHiCommandBuilder WithConfigFileDto(Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration value)
        {
            _configFileDto = value;
            return this;
        }

        public GetProgramSpecificInformationHiCommand Build()
        {
            return new GetProgramSpecificInformationHiCommand(HearingAid, OtherHearingAid, _configFileDto);
        }
    }

    public class GetReceiverTypePresetHiCommandBuilder : HiCommandBuilderBase<GetReceiverTypePresetHiCommandBuilder>
    {
        public GetReceiverTypePresetHiCommand Build()
        {
            return new GetReceiverTypePresetHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetSnapshotHiCommandBuilder : HiCommandBuilderBase<GetSnapshotHiCommandBuilder>
    {
        public GetSnapshotHiCommand Build()
        {
            return new GetSnapshotHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetSystemOperationTimeHiCommandBuilder : HiCommandBuilderBase<GetSystemOperationTimeHiCommandBuilder>
    {
        public GetSystemOperationTimeHiCommand Build()
        {
            return new GetSystemOperationTimeHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class GetTinnitusAvailabilityHiCommandBuilder : HiCommandBuilderBase<GetTinnitusAvailabilityHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusAvailabilityHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusAvailabilityHiCommand Build()
        {
            return new GetTinnitusAvailabilityHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusMasterGainHiCommandBuilder : HiCommandBuilderBase<GetTinnitusMasterGainHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusMasterGainHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusMasterGainHiCommand Build()
        {
            return new GetTinnitusMasterGainHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusNoisePresetHiCommandBuilder : HiCommandBuilderBase<GetTinnitusNoisePresetHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusNoisePresetHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusNoisePresetHiCommand Build()
        {
            return new GetTinnitusNoisePresetHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusNoiserMicHiCommandBuilder : HiCommandBuilderBase<GetTinnitusNoiserMicHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusNoiserMicHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusNoiserMicHiCommand Build()
        {
            return new GetTinnitusNoiserMicHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusOceanWaveEnableHiCommandBuilder : HiCommandBuilderBase<GetTinnitusOceanWaveEnableHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusOceanWaveEnableHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusOceanWaveEnableHiCommand Build()
        {
            return new GetTinnitusOceanWaveEnableHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusOceanWaveSettingHiCommandBuilder : HiCommandBuilderBase<GetTinnitusOceanWaveSettingHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusOceanWaveSettingHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusOceanWaveSettingHiCommand Build()
        {
            return new GetTinnitusOceanWaveSettingHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class GetTinnitusOceanWaveSyncHiCommandBuilder : HiCommandBuilderBase<GetTinnitusOceanWaveSyncHiCommandBuilder>
    {
        private Program _program;

        public GetTinnitusOceanWaveSyncHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public GetTinnitusOceanWaveSyncHiCommand Build()
        {
            return new GetTinnitusOceanWaveSyncHiCommand(HearingAid, OtherHearingAid, _program);
        }
    }

    public class IntelliZoomHiCommandBuilder : HiCommandBuilderBase<IntelliZoomHiCommandBuilder>
    {
        private IntelliZoomPosition _intelliZoomValue;

        public IntelliZoomHiCommandBuilder WithIntelliZoomValue(IntelliZoomPosition value)
        {
            _intelliZoomValue = value;
            return this;
        }

        public IntelliZoomHiCommand Build()
        {
            return new IntelliZoomHiCommand(HearingAid, OtherHearingAid, _intelliZoomValue);
        }
    }

    public class LowBatteryIntervalHiCommandBuilder : HiCommandBuilderBase<LowBatteryIntervalHiCommandBuilder>
    {
        private byte _lowBatteryIntervalValue;

        public LowBatteryIntervalHiCommandBuilder WithLowBatteryIntervalValue(byte value)
        {
            _lowBatteryIntervalValue = value;
            return this;
        }

        public LowBatteryIntervalHiCommand Build()
        {
            return new LowBatteryIntervalHiCommand(HearingAid, OtherHearingAid, _lowBatteryIntervalValue);
        }
    }

    public class MicMuteHiCommandBuilder : HiCommandBuilderBase<MicMuteHiCommandBuilder>
    {
        private bool _micMuteValue;

        public MicMuteHiCommandBuilder WithMicMuteValue(bool value)
        {
            _micMuteValue = value;
            return this;
        }

        public MicMuteHiCommand Build()
        {
            return new MicMuteHiCommand(HearingAid, OtherHearingAid, _micMuteValue);
        }
    }

    public class NeleAudioStreamHiCommandBuilder : HiCommandBuilderBase<NeleAudioStreamHiCommandBuilder>
    {
        private bool _neleAudioStreamValue;

        public NeleAudioStreamHiCommandBuilder WithNeleAudioStreamValue(bool value)
        {
            _neleAudioStreamValue = value;
            return this;
        }

        public NeleAudioStreamHiCommand Build()
        {
            return new NeleAudioStreamHiCommand(HearingAid, OtherHearingAid, _neleAudioStreamValue);
        }
    }

    public class PhoneClipRemoteMicHiCommandBuilder : HiCommandBuilderBase<PhoneClipRemoteMicHiCommandBuilder>
    {
        private bool _phoneClipRemoteMicValue;

        public PhoneClipRemoteMicHiCommandBuilder WithPhoneClipRemoteMicValue(bool value)
        {
            _phoneClipRemoteMicValue = value;
            return this;
        }

        public PhoneClipRemoteMicHiCommand Build()
        {
            return new PhoneClipRemoteMicHiCommand(HearingAid, OtherHearingAid, _phoneClipRemoteMicValue);
        }
    }

    public class PowerOnDelayHiCommandBuilder : HiCommandBuilderBase<PowerOnDelayHiCommandBuilder>
    {
        private Delay _powerOnDelayValue;

        public PowerOnDelayHiCommandBuilder WithPowerOnDelayValue(Delay value)
        {
            _powerOnDelayValue = value;
            return this;
        }

        public PowerOnDelayHiCommand Build()
        {
            return new PowerOnDelayHiCommand(HearingAid, OtherHearingAid, _powerOnDelayValue);
        }
    }

    public class RecMuteHiCommandBuilder : HiCommandBuilderBase<RecMuteHiCommandBuilder>
    {
        private bool _recMuteValue;

        public RecMuteHiCommandBuilder WithRecMuteValue(bool value)
        {
            _recMuteValue = value;
            return this;
        }

        public RecMuteHiCommand Build()
        {
            return new RecMuteHiCommand(HearingAid, OtherHearingAid, _recMuteValue);
        }
    }

    public class ResetStoredDataLoggingDataHiCommandBuilder : HiCommandBuilderBase<ResetStoredDataLoggingDataHiCommandBuilder>
    {
        public ResetStoredDataLoggingDataHiCommand Build()
        {
            return new ResetStoredDataLoggingDataHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class ResetStoredFitPacketDataHiCommandBuilder : HiCommandBuilderBase<ResetStoredFitPacketDataHiCommandBuilder>
    {
        public ResetStoredFitPacketDataHiCommand Build()
        {
            return new ResetStoredFitPacketDataHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class SetBabyBoomerAllowedHiCommandBuilder : HiCommandBuilderBase<SetBabyBoomerAllowedHiCommandBuilder>
    {
        private bool _babyBoomerAllowedValue;

        public SetBabyBoomerAllowedHiCommandBuilder WithBabyBoomerAllowedValue(bool value)
        {
            _babyBoomerAllowedValue = value;
            return this;
        }

        public SetBabyBoomerAllowedHiCommand Build()
        {
            return new SetBabyBoomerAllowedHiCommand(HearingAid, OtherHearingAid, _babyBoomerAllowedValue);
        }
    }

    public class SetBabyBoomerEnabledHiCommandBuilder : HiCommandBuilderBase<SetBabyBoomerEnabledHiCommandBuilder>
    {
        private BabyBoomerMode _babyBoomerEnableValue;

        public SetBabyBoomerEnabledHiCommandBuilder WithBabyBoomerEnableValue(BabyBoomerMode value)
        {
            _babyBoomerEnableValue = value;
            return this;
        }

        /// <summary>Unknown is sent as Off.</summary>
        public SetBabyBoomerEnabledHiCommandBuilder WithBabyBoomerEnableValue(BabyBoomer value)
        {
            _babyBoomerEnableValue = value == BabyBoomer.MaskMode ? BabyBoomerMode.MaskMode : BabyBoomerMode.Off;
            return this;
        }

        public SetBabyBoomerEnabledHiCommand Build()
        {
            return new SetBabyBoomerEnabledHiCommand(HearingAid, OtherHearingAid, _babyBoomerEnableValue);
        }
    }

    public class SetCbfsCr1OffsetHiCommandBuilder : HiCommandBuilderBase<SetCbfsCr1OffsetHiCommandBuilder>
    {
        private ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsCr1OffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto value)
        {
            _classBasedFrequencyOffsetDto = value;
            return this;
        }

        public SetCbfsCr1OffsetHiCommand Build()
        {
            return new SetCbfsCr1OffsetHiCommand(HearingAid, OtherHearingAid, _classBasedFrequencyOffsetDto);
        }
    }

    public class SetCbfsCr2OffsetHiCommandBuilder : HiCommandBuilderBase<SetCbfsCr2OffsetHiCommandBuilder>
    {
        private ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsCr2OffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto value)
        {
            _classBasedFrequencyOffsetDto = value;
            return this;
        }

        public SetCbfsCr2OffsetHiCommand Build()
        {
            return new SetCbfsCr2OffsetHiCommand(HearingAid, OtherHearingAid, _classBasedFrequencyOffsetDto);
        }
    }

    public class SetCbfsEnableHiCommandBuilder : HiCommandBuilderBase<SetCbfsEnableHiCommandBuilder>
    {
        private bool _enabled;

        public SetCbfsEnableHiCommandBuilder Enable()
        {
            _enabled = true;
            return this;
        }

        public SetCbfsEnableHiCommandBuilder Disable()
        {
            _enabled = false;
            return this;
        }

        public SetCbfsEnableHiCommand Build()
        {
            return new SetCbfsEnableHiCommand(HearingAid, OtherHearingAid, _enabled);
        }
    }

    public class SetCbfsFreezeUnfreezeHiCommandBuilder : HiCommandBuilderBase<SetCbfsFreezeUnfreezeHiCommandBuilder>
    {
        private CbfsClass _cbfsClass;

        public SetCbfsFreezeUnfreezeHiCommandBuilder WithCbfsClass(CbfsClass value)
        {
            _cbfsClass = value;
            return this;
        }

        public SetCbfsFreezeUnfreezeHiCommand Build()
        {
            return new SetCbfsFreezeUnfreezeHiCommand(HearingAid, OtherHearingAid, _cbfsClass);
        }
    }

    public class SetCbfsGainOffsetHiCommandBuilder : HiCommandBuilderBase<SetCbfsGainOffsetHiCommandBuilder>
    {
        private ClassBasedFrequencyOffsetDto _classBasedFrequencyOffsetDto;

        public SetCbfsGainOffsetHiCommandBuilder WithClassBasedFrequencyOffsetDto(ClassBasedFrequencyOffsetDto value)
        {
            _classBasedFrequencyOffsetDto = value;
            return this;
        }

        public SetCbfsGainOffsetHiCommand Build()
        {
            return new SetCbfsGainOffsetHiCommand(HearingAid, OtherHearingAid, _classBasedFrequencyOffsetDto);
        }
    }

    public class SetCurrentFitPacketOffsetHiCommandBuilder : HiCommandBuilderBase<SetCurrentFitPacketOffsetHiCommandBuilder>
    {
        private uint _offset;

        public SetCurrentFitPacketOffsetHiCommandBuilder WithOffset(uint value)
        {
            _offset = value;
            return this;
        }

        public SetCurrentFitPacketOffsetHiCommand Build()
        {
            return new SetCurrentFitPacketOffsetHiCommand(HearingAid, OtherHearingAid, _offset);
        }
    }

    public class SetDigitalAssistantSettingsChangedHiCommandBuilder : HiCommandBuilderBase<SetDigitalAssistantSettingsChangedHiCommandBuilder>
    {
        private bool _settingsChanged;

        public SetDigitalAssistantSettingsChangedHiCommandBuilder SettingsHaveChanged()
        {
            _settingsChanged = true;
            return this;
        }

        public SetDigitalAssistantSettingsChangedHiCommandBuilder SettingsHaveNotChanged()
        {
            _settingsChanged = false;
            return this;
        }

        public SetDigitalAssistantSettingsChangedHiCommand Build()
        {
            return new SetDigitalAssistantSettingsChangedHiCommand(HearingAid, OtherHearingAid, _settingsChanged);
        }
    }

    public class SetMsbmDirectionHiCommandBuilder : HiCommandBuilderBase<SetMsbmDirectionHiCommandBuilder>
    {
        private int _direction;

        public SetMsbmDirectionHiCommandBuilder WithDirection(int value)
        {
            _direction = value;
            return this;
        }

        public SetMsbmDirectionHiCommand Build()
        {
            return new SetMsbmDirectionHiCommand(HearingAid, OtherHearingAid, _direction);
        }
    }

    public class SetMsbmOffHiCommandBuilder : HiCommandBuilderBase<SetMsbmOffHiCommandBuilder>
    {
        public SetMsbmOffHiCommand Build()
        {
            return new SetMsbmOffHiCommand(HearingAid, OtherHearingAid);
        }
    }

    public class SetNaturalFocusStrengthPresetHiCommandBuilder : HiCommandBuilderBase<SetNaturalFocusStrengthPresetHiCommandBuilder>
    {
        private NaturalFocusStrengthPreset _naturalFocusStrengthPreset;

        public SetNaturalFocusStrengthPresetHiCommandBuilder WithNaturalFocus(NaturalFocusStrengthPreset value)
        {
            _naturalFocusStrengthPreset = value;
            return this;
        }

        public SetNaturalFocusStrengthPresetHiCommand Build()
        {
            return new SetNaturalFocusStrengthPresetHiCommand(HearingAid, OtherHearingAid, _naturalFocusStrengthPreset);
        }
    }

    public class SetOvdStrengthHiCommandBuilder : HiCommandBuilderBase<SetOvdStrengthHiCommandBuilder>
    {
        private OvdStrength _detectionStrength;

        public SetOvdStrengthHiCommandBuilder WithDetectionStrength(OvdStrength value)
        {
            _detectionStrength = value;
            return this;
        }

        public SetOvdStrengthHiCommand Build()
        {
            return new SetOvdStrengthHiCommand(HearingAid, OtherHearingAid, _detectionStrength);
        }
    }

    public class SetTinnitusAvailabilityHiCommandBuilder : HiCommandBuilderBase<SetTinnitusAvailabilityHiCommandBuilder>
    {
        private Program _program;
        private bool _activated;

        public SetTinnitusAvailabilityHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusAvailabilityHiCommandBuilder Activate()
        {
            _activated = true;
            return this;
        }

        public SetTinnitusAvailabilityHiCommandBuilder Deactivate()
        {
            _activated = false;
            return this;
        }

        public SetTinnitusAvailabilityHiCommand Build()
        {
            return new SetTinnitusAvailabilityHiCommand(HearingAid, OtherHearingAid, _program, _activated);
        }
    }

    public class SetTinnitusMasterGainHiCommandBuilder : HiCommandBuilderBase<SetTinnitusMasterGainHiCommandBuilder>
    {
        private byte _tinnitusMasterGainValue;
        private Program _program;

        public SetTinnitusMasterGainHiCommandBuilder WithTinnitusMasterGainValue(byte value)
        {
            _tinnitusMasterGainValue = value;
            return this;
        }

        public SetTinnitusMasterGainHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusMasterGainHiCommand Build()
        {
            return new SetTinnitusMasterGainHiCommand(HearingAid, OtherHearingAid, _tinnitusMasterGainValue, _program);
        }
    }

    public class SetTinnitusNoisePresetHiCommandBuilder : HiCommandBuilderBase<SetTinnitusNoisePresetHiCommandBuilder>
    {
        private TinnitusNoisePreset _tinnitusNoisePresetValue;
        private Program _program;

        public SetTinnitusNoisePresetHiCommandBuilder WithTinnitusNoisePresetValue(TinnitusNoisePreset value)
        {
            _tinnitusNoisePresetValue = value;
            return this;
        }

        public SetTinnitusNoisePresetHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusNoisePresetHiCommand Build()
        {
            return new SetTinnitusNoisePresetHiCommand(HearingAid, OtherHearingAid, _tinnitusNoisePresetValue, _program);
        }
    }

    public class SetTinnitusNoiserMicHiCommandBuilder : HiCommandBuilderBase<SetTinnitusNoiserMicHiCommandBuilder>
    {
        private Program _program;
        private bool _activated;

        public SetTinnitusNoiserMicHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusNoiserMicHiCommandBuilder Activate()
        {
            _activated = true;
            return this;
        }

        public SetTinnitusNoiserMicHiCommandBuilder Deactivate()
        {
            _activated = false;
            return this;
        }

        public SetTinnitusNoiserMicHiCommand Build()
        {
            return new SetTinnitusNoiserMicHiCommand(HearingAid, OtherHearingAid, _program, _activated);
        }
    }

    public class SetTinnitusOceanWaveEnableHiCommandBuilder : HiCommandBuilderBase<SetTinnitusOceanWaveEnableHiCommandBuilder>
    {
        private Program _program;
        private bool _activated;

        public SetTinnitusOceanWaveEnableHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusOceanWaveEnableHiCommandBuilder Activate()
        {
            _activated = true;
            return this;
        }

        public SetTinnitusOceanWaveEnableHiCommandBuilder Deactivate()
        {
            _activated = false;
            return this;
        }

        public SetTinnitusOceanWaveEnableHiCommand Build()
        {
            return new SetTinnitusOceanWaveEnableHiCommand(HearingAid, OtherHearingAid, _program, _activated);
        }
    }

    public class SetTinnitusOceanWaveSettingHiCommandBuilder : HiCommandBuilderBase<SetTinnitusOceanWaveSettingHiCommandBuilder>
    {
        private TinnitusOceanWaveSetting _oceanWaveSetting;
        private Program _program;

        public SetTinnitusOceanWaveSettingHiCommandBuilder WithOceanWaveSetting(TinnitusOceanWaveSetting value)
        {
            _oceanWaveSetting = value;
            return this;
        }

        public SetTinnitusOceanWaveSettingHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusOceanWaveSettingHiCommand Build()
        {
            return new SetTinnitusOceanWaveSettingHiCommand(HearingAid, OtherHearingAid, _oceanWaveSetting, _program);
        }
    }

    public class SetTinnitusOceanWaveSyncHiCommandBuilder : HiCommandBuilderBase<SetTinnitusOceanWaveSyncHiCommandBuilder>
    {
        private Program _program;
        private bool _activated;

        public SetTinnitusOceanWaveSyncHiCommandBuilder ForProgram(Program program)
        {
            _program = program;
            return this;
        }

        public SetTinnitusOceanWaveSyncHiCommandBuilder Activate()
        {
            _activated = true;
            return this;
        }

        public SetTinnitusOceanWaveSyncHiCommandBuilder Deactivate()
        {
            _activated = false;
            return this;
        }

        public SetTinnitusOceanWaveSyncHiCommand Build()
        {
            return new SetTinnitusOceanWaveSyncHiCommand(HearingAid, OtherHearingAid, _program, _activated);
        }
    }

    public class StandByHiCommandBuilder : HiCommandBuilderBase<StandByHiCommandBuilder>
    {
        private bool _standByValue;
        private bool _withSoundIndicator = true;

        public StandByHiCommandBuilder WithStandByValue(bool value)
        {
            _standByValue = value;
            return this;
        }

        public StandByHiCommandBuilder WithoutSoundIndicator()
        {
            _withSoundIndicator = false;
            return this;
        }

        public StandByHiCommand Build()
        {
            return new StandByHiCommand(HearingAid, OtherHearingAid, _standByValue, _withSoundIndicator);
        }
    }

    public class SystemSoundLoudnessHiCommandBuilder : HiCommandBuilderBase<SystemSoundLoudnessHiCommandBuilder>
    {
        private SystemSoundLoudness _systemSoundLoudnessValue;

        public SystemSoundLoudnessHiCommandBuilder WithSystemSoundLoudnessValue(SystemSoundLoudness value)
        {
            _systemSoundLoudnessValue = value;
            return this;
        }

        public SystemSoundLoudnessHiCommand Build()
        {
            return new SystemSoundLoudnessHiCommand(HearingAid, OtherHearingAid, _systemSoundLoudnessValue);
        }
    }

    public class TvBoxStreamHiCommandBuilder : HiCommandBuilderBase<TvBoxStreamHiCommandBuilder>
    {
        private bool _tvBoxStreamValue;

        public TvBoxStreamHiCommandBuilder WithTvBoxStreamValue(bool value)
        {
            _tvBoxStreamValue = value;
            return this;
        }

        public TvBoxStreamHiCommand Build()
        {
            return new TvBoxStreamHiCommand(HearingAid, OtherHearingAid, _tvBoxStreamValue);
        }
    }
}
