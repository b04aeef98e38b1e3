// HiCommands: one class per device operation, carrying its hearing aids and values.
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
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations.Base;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    public class AcousticPairingHiCommand : HiCommandBase
    {
        public AcousticPairingHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, byte acousticPairingAddress)
            : base(hearingAid, otherHearingAid)
        {
            AcousticPairingAddress = acousticPairingAddress;
        }

        public byte AcousticPairingAddress { get; }
    }

    public class EnableMaskModeHiCommand : HiCommandBase
    {
        public EnableMaskModeHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, IList<double> channelGainValues)
            : base(hearingAid, otherHearingAid)
        {
            ChannelGainValues = channelGainValues;
        }

        public IList<double> ChannelGainValues { get; }
    }

    public class FourBandEqualizerHiCommand : HiCommandBase
    {
        public FourBandEqualizerHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, IDictionary<EnumFourBandEqualizer, int> fourBandEqualizerValue)
            : base(hearingAid, otherHearingAid)
        {
            FourBandEqualizerValue = fourBandEqualizerValue;
        }

        public IDictionary<EnumFourBandEqualizer, int> FourBandEqualizerValue { get; }
    }

    public class GetAcpEarHookHiCommand : HiCommandBase
    {
        public GetAcpEarHookHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetAcpEarMoldHiCommand : HiCommandBase
    {
        public GetAcpEarMoldHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetAcpVentHiCommand : HiCommandBase
    {
        public GetAcpVentHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetAudiogramAcHiCommand : HiCommandBase
    {
        public GetAudiogramAcHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetAudiogramDataAvailableHiCommand : HiCommandBase
    {
        public GetAudiogramDataAvailableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetBabyBoomerAllowedHiCommand : HiCommandBase
    {
        public GetBabyBoomerAllowedHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetBabyBoomerEnabledHiCommand : HiCommandBase
    {
        public GetBabyBoomerEnabledHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetBrandIdentifierHiCommand : HiCommandBase
    {
        public GetBrandIdentifierHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetBroadbandGainLimitHiCommand : HiCommandBase
    {
        public GetBroadbandGainLimitHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetCbfsCr1OffsetHiCommand : HiCommandBase
    {
        public GetCbfsCr1OffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetCbfsCr2OffsetHiCommand : HiCommandBase
    {
        public GetCbfsCr2OffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetCbfsEnableHiCommand : HiCommandBase
    {
        public GetCbfsEnableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetCbfsGainOffsetHiCommand : HiCommandBase
    {
        public GetCbfsGainOffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetConfigurationFileHiCommand : HiCommandBase
    {
        public GetConfigurationFileHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration configFileDto)
            : base(hearingAid, otherHearingAid)
        {
            ConfigFileDto = configFileDto;
        }

        public Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration ConfigFileDto { get; }
    }

    public class GetDataLoggingHiCommand : HiCommandBase
    {
        public GetDataLoggingHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetDigitalAssistantAvailableHiCommand : HiCommandBase
    {
        public GetDigitalAssistantAvailableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetDigitalAssistantGuidHiCommand : HiCommandBase
    {
        public GetDigitalAssistantGuidHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetDigitalAssistantSettingsChangedHiCommand : HiCommandBase
    {
        public GetDigitalAssistantSettingsChangedHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetExperienceLevelHiCommand : HiCommandBase
    {
        public GetExperienceLevelHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetFitPacketHiCommand : HiCommandBase
    {
        public GetFitPacketHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, FitPacketDto fitPacketDto)
            : base(hearingAid, otherHearingAid)
        {
            FitPacketDto = fitPacketDto;
        }

        public FitPacketDto FitPacketDto { get; }
    }

    public class GetFourBandLevelMeterHiCommand : HiCommandBase
    {
        public GetFourBandLevelMeterHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetGainLimitOffsetsHiCommand : HiCommandBase
    {
        public GetGainLimitOffsetsHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetHiShellTypeHiCommand : HiCommandBase
    {
        public GetHiShellTypeHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetIsSuperPowerHiHiCommand : HiCommandBase
    {
        public GetIsSuperPowerHiHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetLatestFitPacketPositionHiCommand : HiCommandBase
    {
        public GetLatestFitPacketPositionHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetMicModeHiCommand : HiCommandBase
    {
        public GetMicModeHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetMsbmActiveHiCommand : HiCommandBase
    {
        public GetMsbmActiveHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetMsbmAllowedHiCommand : HiCommandBase
    {
        public GetMsbmAllowedHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetMsbmDirectionHiCommand : HiCommandBase
    {
        public GetMsbmDirectionHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetNaturalFocusAvailableHiCommand : HiCommandBase
    {
        public GetNaturalFocusAvailableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetNaturalFocusStrengthPresetHiCommand : HiCommandBase
    {
        public GetNaturalFocusStrengthPresetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetOvdApplicationEnableHiCommand : HiCommandBase
    {
        public GetOvdApplicationEnableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetOvdStrengthHiCommand : HiCommandBase
    {
        public GetOvdStrengthHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetOvdTrainingSuccessfulHiCommand : HiCommandBase
    {
        public GetOvdTrainingSuccessfulHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetPhysicalGainsHiCommand : HiCommandBase
    {
        public GetPhysicalGainsHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetProgramSpecificInformationHiCommand : HiCommandBase
    {
        public GetProgramSpecificInformationHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration configFileDto)
            : base(hearingAid, otherHearingAid)
        {
            ConfigFileDto = configFileDto;
        }

        public Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration ConfigFileDto { get; }
    }

    public class GetReceiverTypePresetHiCommand : HiCommandBase
    {
        public GetReceiverTypePresetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetSnapshotHiCommand : HiCommandBase
    {
        public GetSnapshotHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetSystemOperationTimeHiCommand : HiCommandBase
    {
        public GetSystemOperationTimeHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class GetTinnitusAvailabilityHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusAvailabilityHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusMasterGainHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusMasterGainHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusNoisePresetHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusNoisePresetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusNoiserMicHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusNoiserMicHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusOceanWaveEnableHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusOceanWaveEnableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusOceanWaveSettingHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusOceanWaveSettingHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class GetTinnitusOceanWaveSyncHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public GetTinnitusOceanWaveSyncHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
        }

        public Program Program { get; }
    }

    public class IntelliZoomHiCommand : HiCommandBase
    {
        public IntelliZoomHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, IntelliZoomPosition intelliZoomValue)
            : base(hearingAid, otherHearingAid)
        {
            IntelliZoomValue = intelliZoomValue;
        }

        public IntelliZoomPosition IntelliZoomValue { get; }
    }

    public class LowBatteryIntervalHiCommand : HiCommandBase
    {
        public LowBatteryIntervalHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, byte lowBatteryIntervalValue)
            : base(hearingAid, otherHearingAid)
        {
            LowBatteryIntervalValue = lowBatteryIntervalValue;
        }

        public byte LowBatteryIntervalValue { get; }
    }

    public class MicMuteHiCommand : HiCommandBase
    {
        public MicMuteHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool micMuteValue)
            : base(hearingAid, otherHearingAid)
        {
            MicMuteValue = micMuteValue;
        }

        public bool MicMuteValue { get; }
    }

    public class NeleAudioStreamHiCommand : HiCommandBase
    {
        public NeleAudioStreamHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool neleAudioStreamValue)
            : base(hearingAid, otherHearingAid)
        {
            NeleAudioStreamValue = neleAudioStreamValue;
        }

        public bool NeleAudioStreamValue { get; }
    }

    public class PhoneClipRemoteMicHiCommand : HiCommandBase
    {
        public PhoneClipRemoteMicHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool phoneClipRemoteMicValue)
            : base(hearingAid, otherHearingAid)
        {
            PhoneClipRemoteMicValue = phoneClipRemoteMicValue;
        }

        public bool PhoneClipRemoteMicValue { get; }
    }

    public class PowerOnDelayHiCommand : HiCommandBase
    {
        public PowerOnDelayHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Delay powerOnDelayValue)
            : base(hearingAid, otherHearingAid)
        {
            PowerOnDelayValue = powerOnDelayValue;
        }

        public Delay PowerOnDelayValue { get; }
    }

    public class RecMuteHiCommand : HiCommandBase
    {
        public RecMuteHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool recMuteValue)
            : base(hearingAid, otherHearingAid)
        {
            RecMuteValue = recMuteValue;
        }

        public bool RecMuteValue { get; }
    }

    public class ResetStoredDataLoggingDataHiCommand : HiCommandBase
    {
        public ResetStoredDataLoggingDataHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class ResetStoredFitPacketDataHiCommand : HiCommandBase
    {
        public ResetStoredFitPacketDataHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class SetBabyBoomerAllowedHiCommand : HiCommandBase
    {
        public SetBabyBoomerAllowedHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool babyBoomerAllowedValue)
            : base(hearingAid, otherHearingAid)
        {
            BabyBoomerAllowedValue = babyBoomerAllowedValue;
        }

        public bool BabyBoomerAllowedValue { get; }
    }

    public class SetBabyBoomerEnabledHiCommand : HiCommandBase
    {
        public SetBabyBoomerEnabledHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, BabyBoomerMode babyBoomerEnableValue)
            : base(hearingAid, otherHearingAid)
        {
            BabyBoomerEnableValue = babyBoomerEnableValue;
        }

        public BabyBoomerMode BabyBoomerEnableValue { get; }
    }

    public class SetCbfsCr1OffsetHiCommand : HiCommandBase
    {
        public SetCbfsCr1OffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto)
            : base(hearingAid, otherHearingAid)
        {
            ClassBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        public ClassBasedFrequencyOffsetDto ClassBasedFrequencyOffsetDto { get; }
    }

    public class SetCbfsCr2OffsetHiCommand : HiCommandBase
    {
        public SetCbfsCr2OffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto)
            : base(hearingAid, otherHearingAid)
        {
            ClassBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        public ClassBasedFrequencyOffsetDto ClassBasedFrequencyOffsetDto { get; }
    }

    public class SetCbfsEnableHiCommand : HiCommandBase
    {
        public SetCbfsEnableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool enabled)
            : base(hearingAid, otherHearingAid)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }

    public class SetCbfsFreezeUnfreezeHiCommand : HiCommandBase
    {
        public SetCbfsFreezeUnfreezeHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, CbfsClass cbfsClass)
            : base(hearingAid, otherHearingAid)
        {
            CbfsClass = cbfsClass;
        }

        public CbfsClass CbfsClass { get; }
    }

    public class SetCbfsGainOffsetHiCommand : HiCommandBase
    {
        public SetCbfsGainOffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, ClassBasedFrequencyOffsetDto classBasedFrequencyOffsetDto)
            : base(hearingAid, otherHearingAid)
        {
            ClassBasedFrequencyOffsetDto = classBasedFrequencyOffsetDto;
        }

        public ClassBasedFrequencyOffsetDto ClassBasedFrequencyOffsetDto { get; }
    }

    public class SetCurrentFitPacketOffsetHiCommand : HiCommandBase
    {
        public SetCurrentFitPacketOffsetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, uint offset)
            : base(hearingAid, otherHearingAid)
        {
            Offset = offset;
        }

        public uint Offset { get; }
    }

    public class SetDigitalAssistantSettingsChangedHiCommand : HiCommandBase
    {
        public SetDigitalAssistantSettingsChangedHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool settingsChanged)
            : base(hearingAid, otherHearingAid)
        {
            SettingsChanged = settingsChanged;
        }

        public bool SettingsChanged { get; }
    }

    public class SetMsbmDirectionHiCommand : HiCommandBase
    {
        public SetMsbmDirectionHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, int direction)
            : base(hearingAid, otherHearingAid)
        {
            Direction = direction;
        }

        public int Direction { get; }
    }

    public class SetMsbmOffHiCommand : HiCommandBase
    {
        public SetMsbmOffHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    public class SetNaturalFocusStrengthPresetHiCommand : HiCommandBase
    {
        public SetNaturalFocusStrengthPresetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, NaturalFocusStrengthPreset naturalFocusStrengthPreset)
            : base(hearingAid, otherHearingAid)
        {
            NaturalFocusStrengthPreset = naturalFocusStrengthPreset;
        }

        public NaturalFocusStrengthPreset NaturalFocusStrengthPreset { get; }
    }

    public class SetOvdStrengthHiCommand : HiCommandBase
    {
        public SetOvdStrengthHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, OvdStrength detectionStrength)
            : base(hearingAid, otherHearingAid)
        {
            DetectionStrength = detectionStrength;
        }

        public OvdStrength DetectionStrength { get; }
    }

    public class SetTinnitusAvailabilityHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusAvailabilityHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program, bool activated)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
            Activated = activated;
        }

        public Program Program { get; }

        public bool Activated { get; }
    }

    public class SetTinnitusMasterGainHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusMasterGainHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, byte tinnitusMasterGainValue, Program program)
            : base(hearingAid, otherHearingAid)
        {
            TinnitusMasterGainValue = tinnitusMasterGainValue;
            Program = program;
        }

        public byte TinnitusMasterGainValue { get; }

        public Program Program { get; }
    }

    public class SetTinnitusNoisePresetHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusNoisePresetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, TinnitusNoisePreset tinnitusNoisePresetValue, Program program)
            : base(hearingAid, otherHearingAid)
        {
            TinnitusNoisePresetValue = tinnitusNoisePresetValue;
            Program = program;
        }

        public TinnitusNoisePreset TinnitusNoisePresetValue { get; }

        public Program Program { get; }
    }

    public class SetTinnitusNoiserMicHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusNoiserMicHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program, bool activated)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
            Activated = activated;
        }

        public Program Program { get; }

        public bool Activated { get; }
    }

    public class SetTinnitusOceanWaveEnableHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusOceanWaveEnableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program, bool activated)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
            Activated = activated;
        }

        public Program Program { get; }

        public bool Activated { get; }
    }

    public class SetTinnitusOceanWaveSettingHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusOceanWaveSettingHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, TinnitusOceanWaveSetting oceanWaveSetting, Program program)
            : base(hearingAid, otherHearingAid)
        {
            OceanWaveSetting = oceanWaveSetting;
            Program = program;
        }

        public TinnitusOceanWaveSetting OceanWaveSetting { get; }

        public Program Program { get; }
    }

    public class SetTinnitusOceanWaveSyncHiCommand : HiCommandBase, IHiCommandWithProgram
    {
        public SetTinnitusOceanWaveSyncHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, Program program, bool activated)
            : base(hearingAid, otherHearingAid)
        {
            Program = program;
            Activated = activated;
        }

        public Program Program { get; }

        public bool Activated { get; }
    }

    public class StandByHiCommand : HiCommandBase
    {
        public StandByHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool standByValue, bool withSoundIndicator)
            : base(hearingAid, otherHearingAid)
        {
            StandByValue = standByValue;
            WithSoundIndicator = withSoundIndicator;
        }

        public bool StandByValue { get; }

        public bool WithSoundIndicator { get; }
    }

    public class SystemSoundLoudnessHiCommand : HiCommandBase
    {
        public SystemSoundLoudnessHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, SystemSoundLoudness systemSoundLoudnessValue)
            : base(hearingAid, otherHearingAid)
        {
            SystemSoundLoudnessValue = systemSoundLoudnessValue;
        }

        public SystemSoundLoudness SystemSoundLoudnessValue { get; }
    }

    public class TvBoxStreamHiCommand : HiCommandBase
    {
        public TvBoxStreamHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, bool tvBoxStreamValue)
            : base(hearingAid, otherHearingAid)
        {
            TvBoxStreamValue = tvBoxStreamValue;
        }

        public bool TvBoxStreamValue { get; }
    }
}
