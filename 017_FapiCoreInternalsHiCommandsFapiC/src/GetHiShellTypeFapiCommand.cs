/*
 * Reads the instrument's shell type from the general instrument description service at contract
 * 3.1, with no version check. The request is a read-only setting query. Deserialize converts the
 * raw viewer value through the ToShellType extension.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.GeneralHearingInstrumentDescription;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetHiShellTypeFapiCommand : FapiHiCommandBase
    {
        public GetHiShellTypeFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_1>()
                .GetShellType()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The 3.1 viewer here must match the 3.1 communication used in InitFapiRequest.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_1>()
                .ShellType.Value.ToShellType();
        }
    }
}
