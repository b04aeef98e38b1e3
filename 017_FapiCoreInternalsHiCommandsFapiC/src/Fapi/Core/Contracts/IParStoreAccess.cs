using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

namespace Fapi.Core.Contracts
{
    /// <summary>Looks up FAPI service contracts (services, commands, inputs, outputs) in ParStore.</summary>
    public interface IParStoreAccess
    {
        IEnumerable<FapiServiceDto> GetFapiServices();

        FapiServiceDto GetFapiService(int serviceId, string version);

        FapiCommandDto GetFapiCommand(FapiServiceDto fapiService, string name);

        IEnumerable<FapiCommandDto> GetFapiCommands(FapiServiceDto fapiService);

        FapiEntityDto GetFapiCommandInput(FapiServiceDto fapiService, FapiCommandDto fapiCommand, string name);

        FapiEntityDto GetFapiClientInput(FapiServiceDto fapiService, string name);

        IEnumerable<FapiEntityDto> GetFapiClientInputs(FapiServiceDto fapiService);

        FapiEntityDto GetFapiProductInput(FapiServiceDto fapiService, string name);

        IEnumerable<FapiEntityDto> GetFapiProductInputs(FapiServiceDto fapiService);

        FapiEntityDto GetFapiClientOutput(FapiServiceDto fapiService, string name);

        IEnumerable<FapiEntityDto> GetFapiClientOutputs(FapiServiceDto fapiService);

        FapiEntityDto GetFapiClientStatusOutput(FapiServiceDto fapiService, string name);

        IEnumerable<FapiEntityDto> GetFapiClientStatusOutputs(FapiServiceDto fapiService);
    }
}
