/*
 * Builds a permanent-setting request that writes one natural focus strength preset and reads the
 * stored preset step back. The constructor turns the preset into a zero-based step once.
 * InitFapiRequest and Deserialize each look up the service's contract version. Both use the 2.0
 * service types when Major is 2 and Minor is 0, and the 2.1 types otherwise, so the request and
 * the readback always address the same service revision.
 */
using System;
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.NaturalFocus;
using FapiAccessLayer.ProductFapiConfiguration.NaturalFocus;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetNaturalFocusStrengthPresetFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Step index sent to the device, equal to the preset's underlying enum value minus one.
        /// For example, a preset whose value is 3 is stored as step 2.
        /// </summary>
        private readonly int _naturalFocusStrengthPreset;

        public SetNaturalFocusStrengthPresetFapiCommand(NaturalFocusStrengthPreset naturalFocusStrengthPreset,
            IUnknownStepCallback unknownStepCallback) : base(unknownStepCallback)
        {
            _naturalFocusStrengthPreset = (int)naturalFocusStrengthPreset - 1;
        }

        protected override FapiRequest InitFapiRequest()
        {
            Version contractVersion = FapiRepository.GetContractVersion(Service.Id);

            // Only Major and Minor are compared, so a version such as 2.0.5 still takes this
            // branch. Every other version, older or newer, uses the 2.1 types below.
            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                return CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_0>()
                    .SetNaturalFocusStrengthPreset((NaturalFocusStrengthPresetStep_2_0)_naturalFocusStrengthPreset)
                    .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_2_1>()
                .SetNaturalFocusStrengthPreset((NaturalFocusStrengthPresetStep_2_1)_naturalFocusStrengthPreset)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            Version contractVersion = FapiRepository.GetContractVersion(Service.Id);

            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                // Returns the ID of the step value the viewer reports, cast to int. This is the
                // device-side step ID, not the preset enum passed to the constructor.
                return (int)GetFapiSettingsViewer()
                           .SelectService<SettingViewer_2_0>()
                           .NaturalFocusStrengthPreset.Value.ID;
            }

            return (int)GetFapiSettingsViewer()
                       .SelectService<SettingViewer_2_1>()
                       .NaturalFocusStrengthPreset.Value.ID;
        }
    }
}
