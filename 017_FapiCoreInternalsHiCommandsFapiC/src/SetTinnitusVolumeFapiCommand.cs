/*
 * Sends a permanent command that positions the tinnitus noiser volume and reports the outcome
 * through ErrorCode. Unlike the tinnitus therapy commands, this command looks up the service
 * contract version from FapiRepository by Service.Id on every call. InitFapiRequest and
 * Deserialize therefore each select their own contract: exact matches for 2.5, 3.0 and 3.1, and
 * 3.2 for any other version. The volume and the sound indicator are passed unchanged to every
 * contract.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;
    using global::Fapi.Core.Internals.Extension;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;

    using Foundation.Core.BusinessLayer;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

    using FapiProtocol.Core.Models;

    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    internal class SetTinnitusVolumeFapiCommand : FapiHiCommandBase
    {
        private readonly uint _volumeToBeSet;
        private readonly SoundIndicator _soundIndicator;

        public SetTinnitusVolumeFapiCommand(int volumeToBeSet, SoundIndicator soundIndicator, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            // Converts without clamping. Under default unchecked arithmetic, a negative volume
            // such as -1 becomes 4294967295.
            _volumeToBeSet = (uint)volumeToBeSet;
            _soundIndicator = soundIndicator;
        }

        protected override FapiRequest InitFapiRequest()
        {
            var serviceVersion = FapiRepository.GetContractVersion(Service.Id);
            // Version.Equals compares all four components. A version created as 2.5.0 has Build 0
            // rather than -1, so it does not match here and falls through to the 3_2 branch.
            if (serviceVersion.Equals(new Version(2, 5)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                    .SelectService<Communication_2_5>().SendSetTinnitusNoiserVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            if (serviceVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                       .SelectService<Communication_3_0>().SendSetTinnitusNoiserVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            if (serviceVersion.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                       .SelectService<Communication_3_1>().SendSetTinnitusNoiserVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            // Reached for every version not matched above, including older or newer ones.
            return CreateFapiCommunication().AsPermanentSetting()
                   .SelectService<Communication_3_2>().SendSetTinnitusNoiserVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var serviceVersion = FapiRepository.GetContractVersion(Service.Id);

            if (serviceVersion.Equals(new Version(2, 5)))
            {
                // A missing error code becomes 0 before the cast to FapiErrorCode.
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_2_5>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault();
                // The requested volume is returned as the result; nothing is read back from the
                // device.
                return _volumeToBeSet;
            }

            if (serviceVersion.Equals(new Version(3, 0)))
            {
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault();
                return _volumeToBeSet;
            }

            if (serviceVersion.Equals(new Version(3, 1)))
            {
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault();
                return _volumeToBeSet;
            }

            ErrorCode =
                (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_2>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault();
            return _volumeToBeSet;
        }
    }
}
