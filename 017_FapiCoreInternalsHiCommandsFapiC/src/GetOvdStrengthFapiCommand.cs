/*
 * Reads the own voice detection strength from the own voice detection service at contract 3.0,
 * with no version check. It sends a read-only request for OvdStrength, and Deserialize converts
 * the viewer value with ToOvdStrength.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.OwnVoiceDetection;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetOvdStrengthFapiCommand : FapiHiCommandBase
    {
        public GetOvdStrengthFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_0>()
                .GetOvdStrength()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // ToOvdStrength maps the 3.0 step value to the strength type that is returned.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .OvdStrength.Value.ToOvdStrength();
        }
    }
}
