/*
 * Sends a sound balance position, together with a flag derived from the sound indicator, as a
 * permanent setting through the user-configurable-features service and returns the command's error
 * code. InitFapiRequest and Deserialize each look up the contract version. Both take the 2.5, 3.0
 * or 3.1 types on an exact match and the 3.2 types otherwise. Every branch sends the same two
 * arguments, and only the service type differs, so a new version needs a matching branch on both
 * sides.
 */
using System;
using FapiAccessLayer.ProductFapiConfiguration.UserConfigurableFeatures;
using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetSoundBalanceFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Passed to the device unchanged. This class does no range check on it.
        /// </summary>
        private readonly int _volumeToBeSet;
        /// <summary>
        /// Converted at request time by ToInvertedYesNoStep into the yes/no step that the command
        /// takes.
        /// </summary>
        private readonly SoundIndicator _soundIndicator;

        public SetSoundBalanceFapiCommand(int volumeToBeSet, SoundIndicator soundIndicator, IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _volumeToBeSet = volumeToBeSet;
            _soundIndicator = soundIndicator;
        }

        protected override FapiRequest InitFapiRequest()
        {
            Version userConfigurableFeaturesContractVersion =
                FapiRepository.GetContractVersion(Service.Id);

            // Version.Equals compares all four parts, so only an exact two-part 2.5 matches. Any
            // version not matched below uses 3.2.
            if (userConfigurableFeaturesContractVersion.Equals(new Version(2, 5)))
            {                
                // The position and the converted indicator go into a single command, so the device
                // receives both in one request.
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_5>()
                    .SendSetSoundBalancePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>()
                    .SendSetSoundBalancePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_1>()
                    .SendSetSoundBalancePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            else
            {
                // Fallback for every other version, including ones newer than 3.2.
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_2>()
                    .SendSetSoundBalancePositionCommand(_volumeToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
        }

        public override object Deserialize()
        {
            Version userConfigurableFeaturesContractVersion =
                FapiRepository.GetContractVersion(Service.Id);

            if (userConfigurableFeaturesContractVersion.Equals(new Version(2, 5)))
            {                
                // Returns the command's error code, or 0 when the viewer reports none.
                return GetFapiSettingsViewer().SelectService<SettingViewer_2_5>().SetSoundBalancePosition.ErrorCode.GetValueOrDefault(0);
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new Version(3, 0)))
            {                
                return GetFapiSettingsViewer().SelectService<SettingViewer_3_0>().SetSoundBalancePosition.ErrorCode.GetValueOrDefault(0);
            }
            else if (userConfigurableFeaturesContractVersion.Equals(new Version(3, 1)))
            {                
                return GetFapiSettingsViewer().SelectService<SettingViewer_3_1>().SetSoundBalancePosition.ErrorCode.GetValueOrDefault(0);
            }
            else
            {                
                // Must use the same service revision as the request, which is why these version
                // checks mirror InitFapiRequest.
                return GetFapiSettingsViewer().SelectService<SettingViewer_3_2>().SetSoundBalancePosition.ErrorCode.GetValueOrDefault(0);
            }
        }
    }
}
