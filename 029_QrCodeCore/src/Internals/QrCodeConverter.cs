/*
 * Parses a QR code string into per-device configuration records through the config manager, then
 * maps each record into a hearing aid configuration placed on the left or right side of one
 * hearing system. Platform, brand, firmware version and program list are derived first, because
 * the brand needs the platform, program labels need both, and the CROS type needs the finished
 * program list. The brand and program label parsers are injected and only read. Missing
 * configuration or program data ends the conversion with InvalidQrCodeConfigurationException.
 */
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.Internals.Parser;
using Foundation.Core.Models;
using QrCode.Core.Contracts;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;
using System;
using System.Collections.Generic;
using System.Linq;
using Side = Foundation.Core.BusinessLayer.DataStructures.Configuration.Side;

namespace QrCode.Core.Internals
{
	internal class QrCodeConverter : IQrCodeConverter
	{
		/// <summary>
		/// Turns the raw QR code string into configuration records.
		/// </summary>
		private readonly IQrCodeConfigManager _qrCodeConfigManager;
		private readonly IInternalBrandParser _brandParser;
		private readonly IProgramNameLabelParser _programNameLabelParser;

		public QrCodeConverter(IQrCodeConfigManager qrCodeConfigManager, IInternalBrandParser brandParser, IProgramNameLabelParser programNameLabelParser)
		{
			_qrCodeConfigManager = qrCodeConfigManager;
			_brandParser = brandParser;
			_programNameLabelParser = programNameLabelParser;
		}

		public IBasicHearingSystem<IBasicHearingAid> ToBasicHearingSystem(string qrCode)
		{
			// Null and empty parse results both throw; the exception message then reports null or
			// 0.
			var appSettingsList = _qrCodeConfigManager.TransformStringToAppConfig(qrCode);
			if (appSettingsList == null || appSettingsList.Count <= 0)
			{
				throw new InvalidQrCodeConfigurationException(appSettingsList);
			}

			var basicHearingSystem = new Foundation.Core.BusinessLayer.DataStructures.HearingSystem.BasicHearingSystem();
			foreach (var config in appSettingsList)
			{
				var firmwareVersion = ToFirmwareVersion(config);
				var platform = ToPlatform(config);
				var brand = ToBrand(config, platform, BrandInformationSource.QrCode);
				var programList = ExtractProgramList(platform, brand, config.ProgramSlotConfig);
				// NeleAvailable is always false for QR code input, and HiCrosType is taken from
				// the program list built just above.
				IConfiguration configuration = new Foundation.Core.BusinessLayer.DataStructures.Configuration.Configuration
				{
					Checksum = config.Checksum,
					FirmwareVersion = firmwareVersion,
					Brand = brand,
					NeleAvailable = false,
					BinauralFitted = config.Binaural,
					ArcEnabled = config.UseArc,
					IntelliLookAvailable = ExtractIntelliLookAvailable(platform, config),
					IntelliZoomAvailable = config.IntelliZoomAvailable,
					SideLookAvailable = ExtractSideLookAvailable(platform, config),
					ArcPairingOverRfDisabled = config.ArcPairingOverRfDisabled,
					Platform = platform,
					VcStepSize = config.VolumeControlSize,
					ScStepSize = config.SoundControlSize,
					TinnitusVcStepSize = config.TinnitusMaskerVolumeControl,
					HearingProgramChangeIndicatorEnabled = config.IndicatorProgramChangeAvailable,
					VcChangeIndicatorEnabled = config.IndicatorVolumeChangeAvailable,
					VcLimitIndicatorEnabled = config.IndicatorVolumeChangeLimitAvailable,
					VcPowerOnPosIndicatorEnabled = config.IndicatorVolumeControlPowerOnPositionAvailable,
					LowBatteryIndicatorEnabled = config.IndicatorLowBatteryAvailable,
					VolumeControlDecoupled = config.VolumeControlDecoupled,
					TinnitusVolumeControlDecoupled = config.TinnitusVolumeControlDecoupled,
					AutomaticActivityDetectionEnabled = config.AutomaticActivityDetection,
					BatteryType = (BatteryType)config.BatteryType,					
					Programs = programList,
					DeviceType = (DeviceType)config.DeviceType,
					HiCrosType = RetrieveCrosType(programList)
				};
				// HiSide is compared with the enum's integer values; a record matching neither
				// side is dropped, and a second record for the same side replaces the first.
				if (config.HiSide.Equals((int)Side.Left))
				{
					basicHearingSystem.Left = new Foundation.Core.BusinessLayer.DataStructures.HearingSystem.BasicHearingAid(configuration, Side.Left);
				}
				else if (config.HiSide.Equals((int)Side.Right))
				{
					basicHearingSystem.Right = new Foundation.Core.BusinessLayer.DataStructures.HearingSystem.BasicHearingAid(configuration, Side.Right);
				}
			}

			return basicHearingSystem;
		}

		private bool ExtractSideLookAvailable(Platform platform, AppSmartRelayConfigDto config)
		{
			// On these two platforms side look follows the IntelliZoom flag instead of the
			// record's own side look flag.
			if (platform == Platform.HearUnityXt || platform == Platform.HearUnityM)
			{
				return config.IntelliZoomAvailable;
			}

			return config.SideLookAvailable;
		}

		private bool ExtractIntelliLookAvailable(Platform platform, AppSmartRelayConfigDto config)
		{
			if (platform == Platform.HearUnityXt || platform == Platform.HearUnityM)
			{
				return config.IntelliZoomAvailable;
			}

			return config.IntelliLookAvailable;
		}

		private Brand ToBrand(AppSmartRelayConfigDto config, Platform platform, BrandInformationSource informationSource)
		{
			// The cast to byte keeps only the low eight bits of the brand code, so 257 would be
			// passed as 1.
			return _brandParser.FromPlatformCompanyCode(platform, (byte)config.BrandCode, informationSource);
		}

		private Version ToFirmwareVersion(AppSmartRelayConfigDto config)
		{
			// Version throws ArgumentOutOfRangeException if either part is negative.
			return new Version(config.FirmwareMajorVersion, config.FirmwareMinorVersion);
		}

		private Platform ToPlatform(AppSmartRelayConfigDto config)
		{
			switch (config.Platform)
			{
				case 0:
					return Platform.HearUnity;
				case 1:
					return Platform.SupremeMkVTc;
				case 2:
					return Platform.HearUnityXt;
				case 3:
					return Platform.HearUnityM;
				// Any code outside 0 to 3, such as 7 or -1, falls back to QuestaIteraM.
				default:
					return Platform.QuestaIteraM;
			}
		}

		private IList<Program> ExtractProgramList(Platform platform, Brand brand, ICollection<ProgramSlotConfigDto> programList)
		{
			// Checked before filtering, so only a null or empty slot list throws.
			if (programList == null || programList.Count <= 0)
			{
				throw new InvalidQrCodeConfigurationException(programList);
			}

			// Slots with a zero name code are skipped before numbering, so Id is the position
			// among kept slots: codes [5, 0, 3] give Ids 0 and 1. If every slot is skipped the
			// list is empty, which is not rejected.
			return programList.Where(p => p.CodingHpNames != 0).Select((t, i) => new Foundation.Core.BusinessLayer.DataStructures.Configuration.Program
			{
				Id = (ProgramId)i,
				IsVolumeControlAvailable = t.VolumeControlAvailable,
				IsTinnitusVolumeControlAvailable = t.TinitusMasker,
				IsSoundControlAvailable = t.SoundControlAvailable,
				SoundControlShape = (byte)t.ScShapeParameter,
				ProgramNameLabel = _programNameLabelParser.FromBrandedPlatform(platform, (byte)t.CodingHpNames, brand),
				IsSelectable = t.ProgramSelectableByUser,
				CrosEnabled = t.CrosActive,
				CrosVcAvailable = t.CrosVcAvailable
			}).ToList();
		}

		private HiCrosType RetrieveCrosType(IList<Program> programList)
		{
			if (programList == null || !programList.Any())
			{
				return HiCrosType.None;
			}

			// Only the first CROS-enabled program decides between the two bilateral types; with
			// none, the aid counts as unilateral.
			var programActiveForCros = programList.FirstOrDefault(x => x.CrosEnabled);
			if (programActiveForCros == null)
			{
				return HiCrosType.Unilateral;
			}
			if (programActiveForCros.CrosVcAvailable)
			{
				return HiCrosType.BilateralWithRemoteControl;
			}

			return HiCrosType.BilateralWithoutRemoteControl;
		}
	}
}
