// Stand-in for the maker's parameter store (ParStore): the catalogue of FAPI service contracts.
// It serves the contracts of the services the simulated hearing aids implement, with the client
// inputs the aids hold.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using SimulatedHearingAids;

namespace ParStore.Contracts
{
    public enum SecurityLevel
    {
        Customer,
        Developer
    }

    public class BaseClientDto
    {
        public string Name { get; set; }

        public int NumberOfBits { get; set; }

        public IEnumerable<double> VectorElements { get; set; } = new List<double>();
    }

    public class ClientInputDto : BaseClientDto
    {
        public int InputId { get; set; }

        public bool IsProgramDependent { get; set; }
    }

    public class ProductInputDto : BaseClientDto
    {
        public int InputId { get; set; }
    }

    public class ClientOutputDto : BaseClientDto
    {
        public int OutputId { get; set; }

        public bool IsProgramDependent { get; set; }
    }

    public class ClientStatusOutputDto : BaseClientDto
    {
        public int StatusOutputId { get; set; }

        public bool IsProgramDependent { get; set; }
    }

    public class CommandInputDto
    {
        public string Name { get; set; }

        public int NumberOfBits { get; set; }
    }

    public class FapiCommandContract
    {
        public int CommandId { get; set; }

        public string Name { get; set; }

        public IEnumerable<CommandInputDto> CommandInputs { get; set; } = new List<CommandInputDto>();
    }

    public class FapiClientServiceContract
    {
        public int Id { get; set; }

        public string Version { get; set; }

        public string Name { get; set; }

        public IEnumerable<FapiCommandContract> FapiCommands { get; set; } = new List<FapiCommandContract>();

        public IEnumerable<ClientInputDto> ClientInputs { get; set; } = new List<ClientInputDto>();

        public IEnumerable<ProductInputDto> ProductInputs { get; set; } = new List<ProductInputDto>();

        public IEnumerable<ClientOutputDto> ClientOutputs { get; set; } = new List<ClientOutputDto>();

        public IEnumerable<ClientStatusOutputDto> ClientStatusOutputs { get; set; } = new List<ClientStatusOutputDto>();
    }

    public class ParStoreClientServiceAccess
    {
        public IEnumerable<FapiClientServiceContract> GetServiceContracts(SecurityLevel securityLevel)
        {
            var inputs = SimulatedBleRadio.Devices.SelectMany(aid => aid.Fapi.Held(FapiParameterType.ClientInput)).ToList();
            return SimulatedFapiCatalogue.Services
                .Select(s => new FapiClientServiceContract
                {
                    Id = s.Id,
                    Name = s.Name,
                    Version = s.Version.ToString(2),
                    ClientInputs = inputs.Where(i => i.Service == s.Id).GroupBy(i => i.Key)
                        .Select((input, index) => new ClientInputDto
                        {
                            Name = input.Key,
                            InputId = index,
                            IsProgramDependent = input.Any(i => i.Program >= 0),
                            VectorElements = new double[input.Max(i => i.Values.Length)]
                        })
                        .ToList()
                })
                .ToList();
        }
    }
}

namespace ParStore.Api
{
    using ParStore.Contracts;

    public static class StoreAccessFactory
    {
        public static ParStoreClientServiceAccess CreateAccessForFapiClient() => new ParStoreClientServiceAccess();
    }
}
