/*
 * Reads the listening situation assigned to one hearing program through the program handling
 * service at contract 2.2. The constructor keeps only the program's Id. InitFapiRequest requests
 * the setting for that program number, and Deserialize returns, as an int, the value stored for
 * the same number.
 */
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.ProgramHandling;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class GetListeningSituationFapiCommand : FapiHiCommandBase
    {
        private readonly Foundation.Core.Models.ProgramId _program;

        public GetListeningSituationFapiCommand(
            Program program, 
            IUnknownStepCallback unknownStepCallback
        )
            : base(unknownStepCallback)
        {
            // A null program throws here, at construction, before any request is built.
            _program = program.Id;
        }

        protected override DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts.FapiRequest InitFapiRequest()
        {
            return CreateFapiCommunication()
                .AsReadOnlySetting()
                .SelectService<Communication_2_2>()
                .GetListeningSituation((int)_program)
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return (int)GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_2>()
                .ListeningSituation.GetValueInProgram((int)_program);
        }
    }
}
