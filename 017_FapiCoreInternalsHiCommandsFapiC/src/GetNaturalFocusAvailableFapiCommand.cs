/*
 * Reports, as a bool, whether natural focus is available from the natural focus service. Unlike
 * the commands that cache their version, both methods look up the contract version on every call.
 * Version 2.0 uses the 2.0 communication and viewer, and any other version uses 2.1.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.NaturalFocus;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetNaturalFocusAvailableFapiCommand : FapiHiCommandBase
    {
        public GetNaturalFocusAvailableFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);
            // Only Major and Minor are compared, so 2.0 with any build or revision, such as 2.0.3,
            // still takes this branch. Versions such as 1.x or 3.x fall through to 2.1.
            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                return CreateFapiCommunication()
                   .AsReadOnlySetting()
                   .SelectService<Communication_2_0>()
                   .GetNaturalFocusAvailable()
                   .SerializeFapiCommunicationRequest();
            }

            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_2_1>()
                .GetNaturalFocusAvailable()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The version is looked up again rather than stored, so it must return the same value
            // as in InitFapiRequest for the viewer to match the request.
            var contractVersion = FapiRepository.GetContractVersion(Service.Id);
            if (contractVersion.Major == 2 && contractVersion.Minor == 0)
            {
                return GetFapiSettingsViewer()
                    .SelectService<SettingViewer_2_0>()
                    .NaturalFocusAvailable.Value
                    .ToBool();
            }

            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_1>()
                .NaturalFocusAvailable.Value
                .ToBool();
        }
    }
}
