using System;
using System.Collections.Generic;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public class Configuration : IConfiguration
    {
        public int Checksum { get; set; }

        public Version FirmwareVersion { get; set; }

        public Brand Brand { get; set; }

        public bool NeleAvailable { get; set; }

        public bool BinauralFitted { get; set; }

        public bool ArcEnabled { get; set; }

        public bool IntelliLookAvailable { get; set; }

        public bool IntelliZoomAvailable { get; set; }

        public bool SideLookAvailable { get; set; }

        public bool ArcPairingOverRfDisabled { get; set; }

        public Platform Platform { get; set; }

        public int VcStepSize { get; set; }

        public int ScStepSize { get; set; }

        public int TinnitusVcStepSize { get; set; }

        public bool HearingProgramChangeIndicatorEnabled { get; set; }

        public bool VcChangeIndicatorEnabled { get; set; }

        public bool VcLimitIndicatorEnabled { get; set; }

        public bool VcPowerOnPosIndicatorEnabled { get; set; }

        public bool LowBatteryIndicatorEnabled { get; set; }

        public bool VolumeControlDecoupled { get; set; }

        public bool TinnitusVolumeControlDecoupled { get; set; }

        public bool AutomaticActivityDetectionEnabled { get; set; }

        public BatteryType BatteryType { get; set; }

        public IList<Program> Programs { get; set; } = new List<Program>();

        public DeviceType DeviceType { get; set; }

        public HiCrosType HiCrosType { get; set; }
    }
}
