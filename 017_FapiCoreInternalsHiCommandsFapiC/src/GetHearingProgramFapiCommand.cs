/*
 * Reads which hearing program is currently active through the program handling service, fixed at
 * contract 2.2. InitFapiRequest asks for the current program as a read-only setting, and
 * Deserialize reads the answer from the matching 2.2 viewer.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ProgramHandling;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetHearingProgramFapiCommand : FapiHiCommandBase
    {
        public GetHearingProgramFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_2_2>()
                .GetCurrentHearingProgram()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The value is cast to int before boxing, so callers unbox an int and not the
            // service's own value type.
            return (int) GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_2>()
                .CurrentHearingProgram.Value;
        }
    }
}
