using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace BleWrapper.Core.Internals.Contracts
{
    /// <summary>
    /// Device operations over FAPI, written directly or as queued HiCommands.
    /// </summary>
    internal interface IFapiCommandProtocol
    {
        Task<bool> WriteArcAddressAsync(AcousticAddress acousticAddress, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteCrosVolumeAsync(CrosVolume crosVolume, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> IsBabyBoomerSupportedAsync(ProgramId programId, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteChannelGainMaskModeAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteSlnfInfoAsync(SlnfInfo slnfInfo, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteChannelGainsAsync(IList<double> gains, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> IsMaskModeSupportedAsync(IBleHearingSystemInternal hearingSystem, Side side, ProgramId programId, CancellationToken cancellationToken);

        Task<MaskModeInformation> ReadChannelGainInformationAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteMicrophoneStateAsync(MicrophoneState muteState, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteNeleStateAsync(NeleState neleState, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteProgramAsync(ProgramId id, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteSoundBalanceAsync(SoundBalance soundBalance, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteSystemLoudnessAsync(SystemSoundLoudness loudness, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> GoToStandbyAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> StartStopTvBoxAsync(State state, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> StartStopPhoneClipAsync(State state, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteTeleAudiologyAsync(TeleAudiology teleAudiology, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteTinnitusVolumeAsync(TinnitusVolume tinnitusVolume, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<Version> ReadRuleSetVersionAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteVolumeAsync(Volume volume, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteReceiverMuteStateAsync(bool muteReceiver, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> IsBatteryRechargeableAsync(Side side, IBleHearingSystemInternal hearingSystem, CancellationToken cancellationToken);

        Task<string> ReadCustomProgramNameAsync(ProgramId programId, Side side, IBleHearingSystemInternal hearingSystem, CancellationToken cancellationToken);

        Task<bool> WriteCustomProgramNameAsync(string programName, ProgramId programId, Side side, IBleHearingSystemInternal hearingSystem, CancellationToken cancellationToken);

        Task<bool> DisableRfChipAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WriteLowBatteryBeepIntervalAsync(BeepInterval beepInterval, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<bool> WritePowerOnDelayAsync(Delay delay, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken);

        Task<Configuration> GetConfigurationAsync(IBleHearingSystemInternal hearingSystem, Side side, int checkSum, CancellationToken cancellationToken);
    }
}
