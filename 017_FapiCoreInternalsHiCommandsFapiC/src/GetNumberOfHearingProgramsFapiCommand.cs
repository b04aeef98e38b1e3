/*
 * Reads how many hearing programs are active through the program handling service at contract 2.2.
 * It sends a read-only request for the number of active programs, and Deserialize returns the ID
 * of the viewer's current step as the count.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ProgramHandling;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetNumberOfHearingProgramsFapiCommand : FapiHiCommandBase
    {
        public GetNumberOfHearingProgramsFapiCommand(
            IUnknownStepCallback unknownStepCallback
        )
            : base(unknownStepCallback)
        {
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_2_2>()
                .GetNumberOfActivePrograms()
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            // The step's ID is returned, boxed, rather than the step itself.
            return GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_2>()
                .NumberOfActivePrograms.Value.ID;
        }
    }
}
