/*
 * Reads the RF firmware version from the device as a System.Version. A single read-only request
 * through the contract 2.3 types asks for the major, minor and build parts together, whatever the
 * device's contract version. Deserialize reads the three values back from the 2.3 viewer.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.VersionInfo;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class RfFirmwareFapiCommand : FapiHiCommandBase
    {
        public RfFirmwareFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
        }

        protected override FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication().AsReadOnlySetting().SelectService<Communication_2_3>()
                .GetRfFirmwareVersionMajor().GetRfFirmwareVersionMinor().GetRfFirmwareVersionBuild()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var settingViewer = GetFapiSettingsViewer().SelectService<SettingViewer_2_3>();

            // The three parts become Version(major, minor, build). For example, reported values 1,
            // 4 and 20 give 1.4.20, with the revision left undefined.
            return new Version(
                (int)settingViewer.RfFirmwareVersionMajor.Value,
                (int)settingViewer.RfFirmwareVersionMinor.Value,
                (int)settingViewer.RfFirmwareVersionBuild.Value);
        }
    }
}
