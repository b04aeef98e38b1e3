/*
 * Reads whether the manual steerable beam is active, using the steerable beam service at contract
 * 1.0 with no version check. It sends a read-only request for MsbmActive, then converts the viewer
 * value to a bool.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ManualSteerableBeam;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetMsbmActiveFapiCommand : FapiHiCommandBase
    {
        public GetMsbmActiveFapiCommand(
            IUnknownStepCallback unknownStepCallback
        )
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_1_0>()
                .GetMsbmActive()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // This reads through the 1.0 viewer, matching the 1.0 communication used in the
            // request.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_1_0>()
                .MsbmActive.Value.ToBool();
        }
    }
}
