/*
 * Switches the active hearing program as a permanent setting through the UserConfigurableFeatures
 * service, passing the sound-indicator choice converted by ToInvertedYesNoStep. InitFapiRequest
 * and Deserialize each look up the contract version on their own and pick the 2.5, 3.0 or 3.1
 * classes, using 3.2 for any other version. Deserialize stores the device's error code in the
 * inherited ErrorCode property and returns the requested program number, not a value read from the
 * device.
 */
using System;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using FapiProtocol.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Service = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Service;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetHearingProgramFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Converted on each request by ToInvertedYesNoStep, and the conversion is the same for
        /// every contract version.
        /// </summary>
        private readonly SoundIndicator _soundIndicator;
        /// <summary>
        /// Program number passed to the device unchanged and also returned by Deserialize; no range
        /// check is done here.
        /// </summary>
        private readonly int _programToBeSet;

        public SetHearingProgramFapiCommand(int programToBeSet, SoundIndicator soundIndicator, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _programToBeSet = programToBeSet;
            _soundIndicator = soundIndicator;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Exact Version comparison: a reported 3.1.0 does not equal new Version(3, 1) and
            // would be sent through the 3.2 service.
            Version version = FapiRepository.GetContractVersion(Service.Id);
            if (version.Equals(new Version(2, 5)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_5>()
                    .SendSetActiveHearingProgramCommand(_programToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>()
                    .SendSetActiveHearingProgramCommand(_programToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_1>()
                    .SendSetActiveHearingProgramCommand(_programToBeSet, _soundIndicator.ToInvertedYesNoStep())
                    .SerializeFapiCommunicationRequest();
            }
            // Every version not listed above, older or newer, uses the 3.2 service.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_2>()
                .SendSetActiveHearingProgramCommand(_programToBeSet, _soundIndicator.ToInvertedYesNoStep())
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            Version version = FapiRepository.GetContractVersion(Service.Id);
            if (version.Equals(new Version(2, 5)))
            {
                // GetValueOrDefault yields a plain value, so after the cast ErrorCode is never
                // left null here; a response without a code stores the cast of that type's
                // default.
                ErrorCode =
                    (FapiErrorCode?)
                    GetFapiSettingsViewer()
                        .SelectService<SettingViewer_2_5>()
                        .SetActiveHearingProgram.ErrorCode.GetValueOrDefault();
                // Returns the program that was requested, e.g. 2 when constructed with 2, even if
                // the device reported a failure; the outcome is visible only through ErrorCode.
                return _programToBeSet;
            }
            if (version.Equals(new Version(3, 0)))
            {
                ErrorCode =
                    (FapiErrorCode?)
                    GetFapiSettingsViewer()
                        .SelectService<SettingViewer_3_0>()
                        .SetActiveHearingProgram.ErrorCode.GetValueOrDefault();
                return _programToBeSet;
            }
            if (version.Equals(new Version(3, 1)))
            {
                ErrorCode =
                    (FapiErrorCode?)
                    GetFapiSettingsViewer()
                        .SelectService<SettingViewer_3_1>()
                        .SetActiveHearingProgram.ErrorCode.GetValueOrDefault();
                return _programToBeSet;
            }
            // Fallback mirrors InitFapiRequest: any unlisted version reads through the 3.2 viewer.
            ErrorCode =
                (FapiErrorCode?)
                GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_2>()
                    .SetActiveHearingProgram.ErrorCode.GetValueOrDefault();
            return _programToBeSet;
        }
    }
}
