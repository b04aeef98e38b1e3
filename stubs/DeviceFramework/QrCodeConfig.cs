// Stand-in for the maker's fitting-app base: the QR code configuration reader (QR text to the
// hearing aids' app configuration). Reads the text as JSON: an array of configurations or one object.
using System.Collections.Generic;
using System.Text.Json;

namespace DORVINIX.SAT.FittingApps.FitAppBaseContracts
{
    public interface IQrCodeConfigManager
    {
        ICollection<AppSmartRelayConfigDto> TransformStringToAppConfig(string qrCode);
    }

    public class AppSmartRelayConfigDto
    {
        public int Checksum { get; set; }
        public int FirmwareMajorVersion { get; set; }
        public int FirmwareMinorVersion { get; set; }
        public int Platform { get; set; }
        public int BrandCode { get; set; }
        public ICollection<ProgramSlotConfigDto> ProgramSlotConfig { get; set; }
        public bool Binaural { get; set; }
        public bool UseArc { get; set; }
        public bool IntelliZoomAvailable { get; set; }
        public bool IntelliLookAvailable { get; set; }
        public bool SideLookAvailable { get; set; }
        public bool ArcPairingOverRfDisabled { get; set; }
        public int VolumeControlSize { get; set; }
        public int SoundControlSize { get; set; }
        public int TinnitusMaskerVolumeControl { get; set; }
        public bool IndicatorProgramChangeAvailable { get; set; }
        public bool IndicatorVolumeChangeAvailable { get; set; }
        public bool IndicatorVolumeChangeLimitAvailable { get; set; }
        public bool IndicatorVolumeControlPowerOnPositionAvailable { get; set; }
        public bool IndicatorLowBatteryAvailable { get; set; }
        public bool VolumeControlDecoupled { get; set; }
        public bool TinnitusVolumeControlDecoupled { get; set; }
        public bool AutomaticActivityDetection { get; set; }
        public int BatteryType { get; set; }
        public int DeviceType { get; set; }
        public int HiSide { get; set; }
    }

    public class ProgramSlotConfigDto
    {
        public int CodingHpNames { get; set; }
        public bool VolumeControlAvailable { get; set; }
        public bool TinitusMasker { get; set; }
        public bool SoundControlAvailable { get; set; }
        public int ScShapeParameter { get; set; }
        public bool ProgramSelectableByUser { get; set; }
        public bool CrosActive { get; set; }
        public bool CrosVcAvailable { get; set; }
    }
}

namespace DORVINIX.SAT.FittingApps.FitAppBase
{
    using DORVINIX.SAT.FittingApps.FitAppBaseContracts;

    public class QrCodeConfigManager : IQrCodeConfigManager
    {
        /// <summary>Null for text that is not a JSON configuration (or list of them).</summary>
        public ICollection<AppSmartRelayConfigDto> TransformStringToAppConfig(string qrCode)
        {
            if (string.IsNullOrWhiteSpace(qrCode))
            {
                return null;
            }

            try
            {
                using var document = JsonDocument.Parse(qrCode);
                switch (document.RootElement.ValueKind)
                {
                    case JsonValueKind.Array:
                        return JsonSerializer.Deserialize<List<AppSmartRelayConfigDto>>(qrCode);
                    case JsonValueKind.Object:
                        return new List<AppSmartRelayConfigDto> { JsonSerializer.Deserialize<AppSmartRelayConfigDto>(qrCode) };
                    default:
                        return null;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
