/*
 * Sends one volume value as a permanent setting to all six volume arguments of
 * SendSetCrosVcVolumeForAllHpCommand in the UserConfigurableFeatures service, and reports the
 * device's error code. InitFapiRequest and Deserialize each look up the contract version in
 * FapiRepository on every call. They pick the matching Communication or SettingViewer class for
 * 2.5, 3.0 or 3.1, and use 3.2 for any other version. Because the lookup is repeated, the two
 * methods pick the same version only while the repository keeps reporting it.
 */
using System;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Service = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Service;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetCrosVolumeFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Volume applied unchanged to every slot; no range check is done here.
        /// </summary>
        private readonly int _volumeToBeSet;

        public SetCrosVolumeFapiCommand(int valueToSet, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _volumeToBeSet = valueToSet;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Version.Equals compares every component, so a reported 2.5.0 does not equal new
            // Version(2, 5) (build 0 versus undefined) and falls through to the 3.2 branch.
            Version version =
                FapiRepository.GetContractVersion(Service.Id);
            if (version.Equals(new Version(2, 5)))
            {
                // The same value fills all six arguments, e.g. a volume of 4 sends 4, 4, 4, 4, 4,
                // 4.
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_5>()
                    .SendSetCrosVcVolumeForAllHpCommand(_volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet)
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>()
                    .SendSetCrosVcVolumeForAllHpCommand(_volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet)
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_1>()
                    .SendSetCrosVcVolumeForAllHpCommand(_volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet)
                    .SerializeFapiCommunicationRequest();
            }
            // Any version not matched above, including ones newer than 3.2, is sent through the
            // 3.2 service.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_2>()
                .SendSetCrosVcVolumeForAllHpCommand(_volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet, _volumeToBeSet)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Returns the SetCrosVcVolumeForAllHp error code boxed as object, or the default of its
        /// type when the response holds none.
        /// </summary>
        public override object Deserialize()
        {
            Version version =
                FapiRepository.GetContractVersion(Service.Id);
            if (version.Equals(new Version(2, 5)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_5>()
                    .SetCrosVcVolumeForAllHp.ErrorCode.GetValueOrDefault();
            }
            if (version.Equals(new Version(3, 0)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_0>()
                    .SetCrosVcVolumeForAllHp.ErrorCode.GetValueOrDefault();
            }
            if (version.Equals(new Version(3, 1)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_1>()
                    .SetCrosVcVolumeForAllHp.ErrorCode.GetValueOrDefault();
            }
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_2>()
                .SetCrosVcVolumeForAllHp.ErrorCode.GetValueOrDefault();
        }
    }
}
