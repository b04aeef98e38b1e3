using System;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace BleWrapper.Core.Contracts
{
    public interface IBleDeviceStateManager
    {
        event EventHandler<ConnectionStatusChangeArgs> ConnectionStatusChanged;

        ConnectionState GetConnectionState(Side side);

        BleConnectionState GetConnectionStatus(Side side);
    }

    public interface IBleDiscoveryInformationManager
    {
        string GetName(Side side);

        Brand GetBrand(Side side);
    }

    public interface IBleProgramManager
    {
        event EventHandler<ProgramInfoChangedArgs> ProgramChanged;

        Task<ProgramId> GetCurrentProgramIdAsync(Side side, CancellationToken cancellationToken);
    }

    public interface IBleMotionManager
    {
        ValueTask<bool> SettingMotionInformationIsSupportedAsync(Side side, CancellationToken cancellationToken);

        Task WriteMotionInfoAsync(MotionInformation motionInformation, CancellationToken cancellationToken, ReceiverSide receiverSide);
    }

    public interface IBleFirmwareVersionManager
    {
        Task<Version> GetFirmwareVersionAsync(Side side, CancellationToken cancellationToken);
    }

    public interface IBleRuleSetVersionManager
    {
        Task<Version> GetRuleSetVersionAsync(Side side, CancellationToken cancellationToken);
    }

    public interface IBleProgrammingServiceManager
    {
        bool IsProgrammingServiceActive(Side side);

        Task<bool> StartProgrammingServiceAsync(Side side, EventHandler<CharacteristicEventArgs> responseReceived, CancellationToken cancellationToken);

        Task StopProgrammingServiceAsync(Side side, EventHandler<CharacteristicEventArgs> responseReceived);

        Task WriteProgrammingDataAsync(Side side, byte[] data, CancellationToken cancellationToken);
    }

    public interface IBleBatteryManager
    {
        event EventHandler<BatteryLevelChangedArgs> BatteryLevelChanged;

        Task<BatteryLevel> GetBatteryLevelAsync(Side side, CancellationToken cancellationToken = default);
    }

    public interface IBleAudioShoeManager
    {
        event EventHandler<AudioShoeDetectedChangedArgs> AudioShoeDetectedChanged;

        ValueTask<AudioShoeState> GetAudioShoeStateAsync(Side side, CancellationToken cancellationToken);
    }

    public interface IBleBabyBoomerManager
    {
        event EventHandler<BabyBoomerStateChangedArgs> BabyBoomerChanged;

        Task<bool> IsBabyBoomerFeatureSupportedAsync(Side side, CancellationToken cancellationToken = default);

        Task<bool> IsBabyBoomerFeatureSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken);

        ValueTask<bool> IsGettingBabyBoomerStateSupported(Side side, CancellationToken cancellationToken);

        ValueTask<BabyBoomer> GetBabyBoomerStateAsync(Side side, CancellationToken cancellationToken);

        Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, CancellationToken cancellationToken, ReceiverSide receiverSide);

        Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, CancellationToken cancellationToken = default);
    }

    public interface IBleIntelliZoomManager
    {
        event EventHandler<IntelliZoomChangedArgs> IntelliZoomChanged;

        ValueTask<bool> IsIntelliZoomFeatureSupportedAsync(Side side, CancellationToken cancellationToken);

        ValueTask<IntelliZoomPosition> GetIntelliZoomPositionAsync(Side side, CancellationToken cancellationToken);

        Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, CancellationToken cancellationToken, ReceiverSide receiverSide);

        Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, CancellationToken cancellationToken);
    }

    public interface IBleMaskModeManager
    {
        event EventHandler<MaskModeChangedArgs> MaskModeChanged;

        Task<bool> IsChannelGainModificationSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken);

        Task<bool> IsMaskModeFeatureSupportedAsync(Side side, CancellationToken cancellationToken = default);

        Task<bool> IsMaskModeFeatureSupportedAsync(Side side, ProgramId programId, CancellationToken cancellationToken);

        ValueTask<bool> IsGettingMaskModeStateSupported(Side side, CancellationToken cancellationToken);

        ValueTask<MaskMode> GetMaskModeStateAsync(Side side, CancellationToken cancellationToken);

        Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, CancellationToken cancellationToken, ReceiverSide receiverSide);

        Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, CancellationToken cancellationToken = default);
    }
}
