using System;
using System.Collections.Generic;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace BleWrapper.Core.Contracts
{
    /// <summary>
    /// A hearing system (one or two hearing aids) reached over BLE, with its feature managers.
    /// </summary>
    public interface IBleHearingSystem : IBasicHearingSystem<IBleHearingAid>
    {
        IEnumerable<Side> Sides { get; }

        Side MasterSide { get; }

        ConnectionState ConnectionState { get; }

        event EventHandler<ConnectionStateChangeArgs> ConnectionStateChanged;

        bool HasLeft();

        bool HasRight();

        bool IsMonaural();

        bool IsBinaural();

        IBleHearingAid GetHearingAid(Side side);

        string ToString(Side side);

        IBleDeviceStateManager DeviceStateManager { get; }

        IBleDiscoveryInformationManager DiscoveryInformationManager { get; }

        IBleProgramManager ProgramManager { get; }

        IBleMotionManager MotionManager { get; }

        IBleFirmwareVersionManager FirmwareVersionManager { get; }

        IBleRuleSetVersionManager RuleSetVersionManager { get; }

        IBleProgrammingServiceManager ProgrammingServiceManager { get; }

        IBleBatteryManager BatteryManager { get; }

        IBleAudioShoeManager AudioShoeManager { get; }

        IBleBabyBoomerManager BabyBoomerManager { get; }

        IBleIntelliZoomManager IntelliZoomManager { get; }

        IBleMaskModeManager MaskModeManager { get; }
    }

    /// <summary>
    /// One hearing aid of a BLE hearing system.
    /// </summary>
    public interface IBleHearingAid : IBasicHearingAid
    {
        Guid Guid { get; }

        ConnectionState ConnectionState { get; }

        BondState BondState { get; }

        event EventHandler<ConnectionState> ConnectionStateChanged;
    }
}
