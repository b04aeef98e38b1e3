/*
 * Reads the natural focus strength preset from the natural focus service and converts it with
 * ToNaturalFocusStrengthPreset. Each method fetches the contract version fresh. Major 2 with Minor
 * 0 selects the 2.0 communication and viewer, and anything else uses 2.1.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetNaturalFocusStrengthPresetFapiCommand : FapiHiCommandBase
    {
        public GetNaturalFocusStrengthPresetFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);
            // This matches on Major and Minor only, so build and revision numbers do not change
            // the branch. For example, 2.0.5 takes the 2.0 path, while 2.2 takes the 2.1 path.
            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                return CreateFapiCommunication()
                    .AsReadOnlySetting()
                    .SelectService<Communication_2_0>()
                    .GetNaturalFocusStrengthPreset()
                    .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_2_1>()
                .GetNaturalFocusStrengthPreset()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // This repeats the test from InitFapiRequest, because the version is not kept in a
            // field. The two tests must stay identical so the read matches the request.
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);
            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_0>()
                    .NaturalFocusStrengthPreset.Value.ToNaturalFocusStrengthPreset();
            }

            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_1>()
                .NaturalFocusStrengthPreset.Value.ToNaturalFocusStrengthPreset();
        }
    }
}
