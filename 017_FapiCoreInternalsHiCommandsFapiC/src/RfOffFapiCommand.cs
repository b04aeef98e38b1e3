/*
 * Switches the device's RF off and returns the error code of the reply. The contract version is
 * cached in the constructor, and the command it sends differs by version. For 2.6, 2.7 and 5.1 it
 * sends an RF operation-mode command with that version's RF_off value. For 2.8 and every other
 * version it sends a dedicated RF-off command. Deserialize reads the setting that matches what was
 * sent: RfOperationMode for the first group and RfOff for the second.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;
    using global::Fapi.Core.Contracts;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.Wireless;
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class RfOffFapiCommand : FapiHiCommandBase
    {
        private readonly Version _wirelessContractVersion;

        public RfOffFapiCommand(IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _wirelessContractVersion = FapiRepository.GetContractVersion(Service.Id);
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Each operation-mode branch passes the RF_off member of the CommandInput_RfOpModeStep
            // enum named for its own version.
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_6>()
                    .SendRfOperationModeCommand(FapiAccessLayer.ProductFapiConfiguration.Wireless.CommandInput_RfOpModeStep_2_6.RF_off)
                    .SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_7>()
                    .SendRfOperationModeCommand(FapiAccessLayer.ProductFapiConfiguration.Wireless.CommandInput_RfOpModeStep_2_7.RF_off)
                    .SerializeFapiCommunicationRequest();
            }

            // Version 2.8 uses SendRfOffCommand instead of an operation mode, so its reply is read
            // from RfOff rather than RfOperationMode.
            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_2_8>()
                    .SendRfOffCommand().SerializeFapiCommunicationRequest();
            }

            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_1>()
                    .SendRfOperationModeCommand(FapiAccessLayer.ProductFapiConfiguration.Wireless.CommandInput_RfOpModeStep_5_1.RF_off)
                    .SerializeFapiCommunicationRequest();
            }

            // Any version not matched exactly uses the 5.3 RF-off command.
            return CreateFapiCommunication().AsPermanentSetting().SelectService<Communication_5_3>()
                .SendRfOffCommand().SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            if (_wirelessContractVersion.Equals(new Version(2, 6)))
            {
                // A null ErrorCode is reported as 0.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_6>().RfOperationMode.ErrorCode ?? 0;
            }

            if (_wirelessContractVersion.Equals(new Version(2, 7)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_7>().RfOperationMode.ErrorCode ?? 0;
            }

            if (_wirelessContractVersion.Equals(new Version(2, 8)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_8>().RfOff.ErrorCode ?? 0;
            }

            if (_wirelessContractVersion.Equals(new Version(5, 1)))
            {
                return GetFapiSettingsViewer().SelectService<SettingViewer_5_1>().RfOperationMode.ErrorCode ?? 0;
            }

            // The fallback reads RfOff, which pairs with the SendRfOffCommand request built for
            // the same versions.
            return GetFapiSettingsViewer().SelectService<SettingViewer_5_3>().RfOff.ErrorCode ?? 0;
        }
    }
}
