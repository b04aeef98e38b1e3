/*
 * Reads whether the instrument is a super power device from the general instrument description
 * service at contract 3.1, with no version branching. It sends a read-only request for the
 * SuperPower setting, then converts the viewer value with ToBool.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.GeneralHearingInstrumentDescription;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetIsSuperPowerHiFapiCommand : FapiHiCommandBase
    {
        public GetIsSuperPowerHiFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_1>()
                .GetSuperPower()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The bool is boxed to fit the object return type.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_1>()
                .SuperPower.Value.ToBool();
        }
    }
}
