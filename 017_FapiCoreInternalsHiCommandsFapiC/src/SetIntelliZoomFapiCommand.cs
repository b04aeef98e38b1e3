/*
 * Sets the IntelliZoom value as a permanent setting through the UserConfigurableFeatures service
 * and returns the device's error code. The constructor turns the IntelliZoom enum into an int, and
 * InitFapiRequest casts that int to the step enum of the version it picks, so the two enums are
 * linked only by numeric value. Both methods look the contract version up separately, choose 2.5,
 * 3.0 or 3.1, and fall back to 3.2.
 */
using System;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiConfiguration.UserConfigurableFeatures;
using FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Service = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Service;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetIntelliZoomFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Numeric value of the IntelliZoom argument, kept as an int so it can be cast to each
        /// version's own step enum.
        /// </summary>
        private readonly int _intelliZoom;

        public SetIntelliZoomFapiCommand(IntelliZoom iZoom, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _intelliZoom = (int) iZoom;
        }

        protected override FapiRequest InitFapiRequest()
        {
            Version version = FapiRepository.GetContractVersion(Service.Id);
            // Version comparison is exact, so 3.0.0 does not equal new Version(3, 0) and takes the
            // 3.2 path.
            if (version.Equals(new Version(2, 5)))
            {
                // Enum casts do not validate: a value of 2 becomes the 2.5 step whose value is 2,
                // and a number with no matching step passes through undefined.
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_5>()
                    .SendSetIntelliZoom1DCommand((CommandInput_IntelliZoomValueStep_2_5)_intelliZoom)
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 0)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>()
                    .SendSetIntelliZoom1DCommand((CommandInput_IntelliZoomValueStep_3_0)_intelliZoom)
                    .SerializeFapiCommunicationRequest();
            }
            if (version.Equals(new Version(3, 1)))
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_1>()
                    .SendSetIntelliZoom1DCommand((CommandInput_IntelliZoomValueStep_3_1)_intelliZoom)
                    .SerializeFapiCommunicationRequest();
            }
            // All other versions, including any newer than 3.2, use the 3.2 step enum and service.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_2>()
                .SendSetIntelliZoom1DCommand((CommandInput_IntelliZoomValueStep_3_2)_intelliZoom)
                .SerializeFapiCommunicationRequest();
        }

        /// <summary>
        /// Returns the SetIntelliZoom1D error code boxed, or the default of its type when the
        /// response holds none.
        /// </summary>
        public override object Deserialize()
        {
            Version version = FapiRepository.GetContractVersion(Service.Id);
            if (version.Equals(new Version(2, 5)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_5>()
                    .SetIntelliZoom1D.ErrorCode.GetValueOrDefault();
            }
            if (version.Equals(new Version(3, 0)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_0>()
                    .SetIntelliZoom1D.ErrorCode.GetValueOrDefault();
            }
            if (version.Equals(new Version(3, 1)))
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_3_1>()
                    .SetIntelliZoom1D.ErrorCode.GetValueOrDefault();
            }
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_2>()
                .SetIntelliZoom1D.ErrorCode.GetValueOrDefault();
        }
    }
}
