using System;
using System.Collections.Generic;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// What a hearing aid's fitting says about it: firmware, brand, platform, features and
    /// programs.
    /// </summary>
    public interface IConfiguration
    {
        int Checksum { get; set; }

        Version FirmwareVersion { get; set; }

        Brand Brand { get; set; }

        bool NeleAvailable { get; set; }

        bool BinauralFitted { get; set; }

        bool ArcEnabled { get; set; }

        bool IntelliLookAvailable { get; set; }

        bool IntelliZoomAvailable { get; set; }

        bool SideLookAvailable { get; set; }

        bool ArcPairingOverRfDisabled { get; set; }

        Platform Platform { get; set; }

        int VcStepSize { get; set; }

        int ScStepSize { get; set; }

        int TinnitusVcStepSize { get; set; }

        bool HearingProgramChangeIndicatorEnabled { get; set; }

        bool VcChangeIndicatorEnabled { get; set; }

        bool VcLimitIndicatorEnabled { get; set; }

        bool VcPowerOnPosIndicatorEnabled { get; set; }

        bool LowBatteryIndicatorEnabled { get; set; }

        bool VolumeControlDecoupled { get; set; }

        bool TinnitusVolumeControlDecoupled { get; set; }

        bool AutomaticActivityDetectionEnabled { get; set; }

        BatteryType BatteryType { get; set; }

        IList<Program> Programs { get; set; }

        DeviceType DeviceType { get; set; }

        HiCrosType HiCrosType { get; set; }
    }
}
