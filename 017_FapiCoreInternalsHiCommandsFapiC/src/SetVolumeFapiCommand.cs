/*
 * Sends a permanent command that sets the volume position and records the device's error code. It
 * uses the same version dispatch as the tinnitus volume command. The contract version is fetched
 * from FapiRepository for Service.Id in both InitFapiRequest and Deserialize, with exact matches
 * for 2.5, 3.0 and 3.1, and 3.2 as the fallback.
 */
namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    using System;

    using global::Fapi.Core.Contracts;
    using global::Fapi.Core.Internals.Extension;

    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

    using Foundation.Core.BusinessLayer;
    using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

    using FapiAccessLayer;
    using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;

    using FapiProtocol.Core.Models;

    internal class SetVolumeFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// A byte, so only 0 to 255 can be requested, and no conversion is needed before sending.
        /// </summary>
        private readonly byte _volumeToBeSet;
        private readonly SoundIndicator _soundIndicator;

        public SetVolumeFapiCommand(byte volume, SoundIndicator soundIndicator, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _volumeToBeSet = volume;
            _soundIndicator = soundIndicator;
        }

        /// <summary>
        /// The version is fetched here and again in Deserialize rather than cached. A repository
        /// change between the two calls can therefore pick different contracts.
        /// </summary>
        protected override FapiRequest InitFapiRequest()
        {
            var serviceVersion = FapiRepository.GetContractVersion(Service.Id);
            // Only the exact Version(2, 5) matches. A value with build or revision set, such as
            // 2.5.1, goes to the 3_2 branch.
            if (serviceVersion.Equals(new Version(2, 5)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                    .SelectService<Communication_2_5>().SendSetVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            if (serviceVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                       .SelectService<Communication_3_0>().SendSetVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            if (serviceVersion.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication().AsPermanentSetting()
                       .SelectService<Communication_3_1>().SendSetVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
            }

            // Any unmatched version, older or newer, is served through the 3_2 contract.
            return CreateFapiCommunication().AsPermanentSetting()
                   .SelectService<Communication_3_2>().SendSetVolumePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep()).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            var serviceVersion = FapiRepository.GetContractVersion(Service.Id);

            if (serviceVersion.Equals(new Version(2, 5)))
            {
                // GetValueOrDefault turns an absent error code into 0 before the FapiErrorCode
                // cast.
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_2_5>().SetVolumePosition.ErrorCode.GetValueOrDefault();
                // Returns the requested volume, not a value read from the device, whatever
                // ErrorCode holds.
                return _volumeToBeSet;
            }

            if (serviceVersion.Equals(new Version(3, 0)))
            {
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().SetVolumePosition.ErrorCode.GetValueOrDefault();
                return _volumeToBeSet;
            }

            if (serviceVersion.Equals(new Version(3, 1)))
            {
                ErrorCode =
                    (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().SetVolumePosition.ErrorCode.GetValueOrDefault();
                return _volumeToBeSet;
            }

            ErrorCode =
                (FapiErrorCode)GetFapiSettingsViewer().SelectService<SettingViewer_3_2>().SetVolumePosition.ErrorCode.GetValueOrDefault();
            return _volumeToBeSet;
        }
    }
}
