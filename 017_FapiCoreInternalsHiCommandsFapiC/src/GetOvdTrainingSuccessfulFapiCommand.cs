/*
 * Reads whether own voice detection training succeeded, using the own voice detection service at
 * contract 3.0 with no version check. It sends a read-only request for OvdTrainingSuccessful, then
 * converts the viewer value to a bool.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.OwnVoiceDetection;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetOvdTrainingSuccessfulFapiCommand : FapiHiCommandBase
    {
        public GetOvdTrainingSuccessfulFapiCommand(
            IUnknownStepCallback unknownStepCallback
        )
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_0>()
                .GetOvdTrainingSuccessful()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // This reads through the 3.0 viewer, matching the 3.0 communication used in the
            // request.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .OvdTrainingSuccessful.Value.ToBool();
        }
    }
}
