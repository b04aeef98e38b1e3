/*
 * Reads whether own voice detection is enabled in program 0 through the own voice detection
 * service at contract 3.0. The request asks for OvdApplicationEnable for program 0, and
 * Deserialize reads that program's value from the 3.0 viewer as a bool.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.OwnVoiceDetection;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.Extension;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetOvdApplicationEnableFapiCommand : FapiHiCommandBase
    {
        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_3_0>()
                .GetOvdApplicationEnable(programId: 0)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .OvdApplicationEnable.GetValueInProgram(0).ToBool();
        }

        /// <summary>
        /// This only forwards the callback to the base class, even though it sits after the
        /// overrides.
        /// </summary>
        public GetOvdApplicationEnableFapiCommand(IUnknownStepCallback unknownStepCallback) 
            : base(unknownStepCallback)
        {
        }
    }
}
