/*
 * Serves service contracts, fetched once from a ParStore client at developer security level, to
 * callers as Fapi DTOs: services, client inputs, product inputs, client outputs, client status
 * outputs and commands. The contract list is loaded on first use and then cached in the instance,
 * so later calls do not query the store again. All lookups except the service listing first find
 * one contract by numeric id and version string, then pick entries by name or id and copy their
 * fields into new DTOs. When no contract matches, an error is logged, an event may be tracked, and
 * callers get null or an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.AppCenter;
using ParStore.Contracts;
using FapiCommandDto = Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure.FapiCommandDto;

namespace Fapi.Core.Internals.ParStore
{
    /// <summary>
    /// Read-only adapter over ParStoreClientServiceAccess; it holds one mutable field, the contract
    /// cache.
    /// </summary>
    internal class ParStoreAccess : IParStoreAccess
    {
        /// <summary>
        /// Optional; when null, requests for unknown services are only logged, not reported as
        /// events.
        /// </summary>
        private readonly IAppCenterTracker _appCenterTracker;
        /// <summary>
        /// Contract cache; stays null until AvailableFapiClientServiceContracts is first read.
        /// </summary>
        private IEnumerable<FapiClientServiceContract> _fapiClientServiceContracts;
        private readonly ParStoreClientServiceAccess _parStoreAccess;

        /// <summary>
        /// The tracker parameter defaults to null, so callers without telemetry can pass only the
        /// store access.
        /// </summary>
        public ParStoreAccess(ParStoreClientServiceAccess parStoreClientServiceAccess, IAppCenterTracker appCenterTracker = null)
        {
            _appCenterTracker = appCenterTracker;
            _parStoreAccess = parStoreClientServiceAccess;
        }

        /// <summary>
        /// Lazy cache: the first read calls LoadServiceContracts and stores the result, and later
        /// reads reuse it; if the load returns null, the next read loads again.
        /// </summary>
        private IEnumerable<FapiClientServiceContract> AvailableFapiClientServiceContracts =>
            _fapiClientServiceContracts = _fapiClientServiceContracts ?? LoadServiceContracts();

        /// <summary>
        /// Wraps the store call in a Stopwatch and logs how many milliseconds it took before
        /// returning the contracts unchanged.
        /// </summary>
        private IEnumerable<FapiClientServiceContract> LoadServiceContracts()
        {
            var loadingTime = new Stopwatch();
            loadingTime.Start();
            var contracts = _parStoreAccess.GetServiceContracts(SecurityLevel.Developer);
            loadingTime.Stop();
            Log.Message($"Loading of ParStore contracts took {loadingTime.ElapsedMilliseconds}ms");
            return contracts;
        }

        /// <summary>
        /// Finds the command by CommandId, then its input by exact name; a missing command or a
        /// null CommandInputs list falls through the null-conditionals to a null result.
        /// </summary>
        public FapiEntityDto GetFapiCommandInput(FapiServiceDto fapiService, FapiCommandDto fapiCommand, string name)
        {
            // The requested Version is turned back into a string for matching; for example new
            // Version(1, 2) gives "1.2", which matches a contract stored as "1.2" but not one
            // stored as "1.2.0".
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            var commandInput = contract.FapiCommands
                                       .SingleOrDefault(x => x.CommandId == fapiCommand.CommandId)?.CommandInputs
                                       ?.SingleOrDefault(x => x.Name.Equals(name));
            if (commandInput == null)
                return null;

            // Command inputs are mapped with id -1, vector count 0 and not program dependent; only
            // name and bit width come from the contract.
            return new FapiEntityDto(
                commandInput.Name,
                -1,
                (ushort) commandInput.NumberOfBits,
                0,
                FapiEntityType.Input,
                isProgramDependent: false);
        }

        /// <summary>
        /// Returns the stored name and id with the version string parsed into a Version; new
        /// Version throws if the stored string is not a valid version.
        /// </summary>
        public FapiServiceDto GetFapiService(int serviceId, string version)
        {
            var service = GetFapiClientServiceContract(serviceId, version);
            if (service == null)
                return null;

            var parStoreVersion = new Version(service.Version);

            return new FapiServiceDto(service.Name, service.Id, parStoreVersion);
        }

        /// <summary>
        /// Unlike the command lookups, a missing list or name here logs a warning before returning
        /// null.
        /// </summary>
        public FapiEntityDto GetFapiClientInput(FapiServiceDto fapiService, string name)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            var clientInputs = contract.ClientInputs;
            if (clientInputs == null)
            {
                Log.Warning("Service does not contain any ClientInputs");
                return null;
            }

            // The shared name lookup returns BaseClientDto; the "as" cast makes an entry of
            // another subtype look the same as no entry at all.
            var fapiClientInput = GetFapiEntitiyDto(clientInputs, name) as ClientInputDto;
            if (fapiClientInput == null)
            {
                Log.Warning($"Service does not contain ClientInput with name {name}");
                return null;
            }

            return new FapiEntityDto(
                fapiClientInput.Name,
                fapiClientInput.InputId,
                (ushort) fapiClientInput.NumberOfBits,
                fapiClientInput.VectorElements.Count(),
                FapiEntityType.ClientInput,
                isProgramDependent: fapiClientInput.IsProgramDependent);
        }

        /// <summary>
        /// Product inputs are searched directly rather than through GetFapiEntitiyDto, and are
        /// always mapped as not program dependent.
        /// </summary>
        public FapiEntityDto GetFapiProductInput(FapiServiceDto fapiService, string name)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            var productInputs = contract.ProductInputs;
            if (productInputs == null)
            {
                Log.Warning("Service does not contain any ProductInputs");
                return null;
            }

            var fapiProductInput = productInputs.SingleOrDefault(x => x.Name.Equals(name));
            if (fapiProductInput == null)
            {
                Log.Warning($"Service does not contain ProductInput with name {name}");
                return null;
            }

            return new FapiEntityDto(
                fapiProductInput.Name,
                fapiProductInput.InputId,
                (ushort) fapiProductInput.NumberOfBits,
                fapiProductInput.VectorElements.Count(),
                FapiEntityType.ProductInput,
                isProgramDependent: false);
        }

        /// <summary>
        /// Same flow as GetFapiClientInput, but it reads ClientOutputs and uses OutputId as the
        /// entity id.
        /// </summary>
        public FapiEntityDto GetFapiClientOutput(FapiServiceDto fapiService, string name)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            var clientOutputs = contract.ClientOutputs;
            if (clientOutputs == null)
            {
                Log.Warning("Service does not contain any ClientOutputs");
                return null;
            }

            var fapiClientOutput = GetFapiEntitiyDto(clientOutputs, name) as ClientOutputDto;
            if (fapiClientOutput == null)
            {
                Log.Warning($"Service does not contain ClientOutput with name {name}");
                return null;
            }

            return new FapiEntityDto(
                fapiClientOutput.Name,
                fapiClientOutput.OutputId,
                (ushort) fapiClientOutput.NumberOfBits,
                fapiClientOutput.VectorElements.Count(),
                FapiEntityType.ClientOutput,
                isProgramDependent: fapiClientOutput.IsProgramDependent);
        }

        /// <summary>
        /// Same flow again for ClientStatusOutputs, with StatusOutputId as the entity id.
        /// </summary>
        public FapiEntityDto GetFapiClientStatusOutput(FapiServiceDto fapiService, string name)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            var clientStatusOutputs = contract.ClientStatusOutputs;
            if (clientStatusOutputs == null)
            {
                Log.Warning("Service does not contain any ClientOutputs");
                return null;
            }

            var fapiClientStatusputs = GetFapiEntitiyDto(clientStatusOutputs, name) as ClientStatusOutputDto;
            if (fapiClientStatusputs == null)
            {
                Log.Warning($"Service does not contain ClientStatusOutput with name {name}");
                return null;
            }

            return new FapiEntityDto(
                fapiClientStatusputs.Name,
                fapiClientStatusputs.StatusOutputId,
                (ushort) fapiClientStatusputs.NumberOfBits,
                fapiClientStatusputs.VectorElements.Count(),
                FapiEntityType.ClientStatusOutput,
                isProgramDependent: fapiClientStatusputs.IsProgramDependent);
        }

        /// <summary>
        /// Resolves the contract and hands off to the private overload, which does the name match
        /// and mapping.
        /// </summary>
        public FapiCommandDto GetFapiCommand(FapiServiceDto fapiService, string name)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return null;

            return GetFapiCommand(contract, name);
        }

        /// <summary>
        /// Name match is exact and case-sensitive via string.Equals; as with SingleOrDefault, two
        /// entries with the same name throw instead of returning one.
        /// </summary>
        private BaseClientDto GetFapiEntitiyDto(IEnumerable<BaseClientDto> parStoreFapiService, string name)
        {
            return parStoreFapiService.SingleOrDefault(x => x.Name.Equals(name));
        }

        /// <summary>
        /// Bridges the uint ServiceId on FapiServiceDto to the int overload; in an unchecked
        /// context ids above int.MaxValue turn negative, for example 4294967295 becomes -1.
        /// </summary>
        private FapiClientServiceContract GetFapiClientServiceContract(uint serviceId, string version)
            => GetFapiClientServiceContract((int) serviceId, version);

        /// <summary>
        /// Single point of contract resolution: id and version string must both match, a miss is
        /// logged as an error and tracked, and null is returned so callers can stop early.
        /// </summary>
        private FapiClientServiceContract GetFapiClientServiceContract(int serviceId, string version)
        {
            // SingleOrDefault throws if the store holds two contracts with the same id and
            // version.
            var fapiClientService = AvailableFapiClientServiceContracts
                .SingleOrDefault(x => x.Id == serviceId && x.Version.Equals(version));

            if (fapiClientService == null)
            {
                Log.Error($"ParStore does not contain FAPI Service with ID {serviceId} " +
                                "and Version " + version);

                TrackUnknownService(serviceId, version);
            }

            return fapiClientService;
        }

        /// <summary>
        /// A null FapiCommands list is treated like an unknown name and yields null.
        /// </summary>
        private FapiCommandDto GetFapiCommand(FapiClientServiceContract parStoreFapiService, string name)
        {
            var fapiCommand = parStoreFapiService.FapiCommands?.SingleOrDefault(x => x.Name.Equals(name));

            if (fapiCommand == null)
                return null;

            return new FapiCommandDto(fapiCommand.CommandId, fapiCommand.Name);
        }

        /// <summary>
        /// Lists every cached contract with no filtering; one unparsable version string throws and
        /// aborts the whole listing.
        /// </summary>
        public IEnumerable<FapiServiceDto> GetFapiServices()
        {
            var fapiClientServices = AvailableFapiClientServiceContracts;
            var fapiEntityServices = new List<FapiServiceDto>();
            foreach (var fapiClientService in fapiClientServices)
            {
                var parStoreVersion = new Version(fapiClientService.Version);
                var fapiService = new FapiServiceDto(fapiClientService.Name, fapiClientService.Id, parStoreVersion);
                fapiEntityServices.Add(fapiService);
            }

            return fapiEntityServices;
        }

        /// <summary>
        /// An unknown service yields an empty sequence, not null; otherwise every client input is
        /// copied in the contract's order.
        /// </summary>
        public IEnumerable<FapiEntityDto> GetFapiClientInputs(FapiServiceDto fapiService)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return Enumerable.Empty<FapiEntityDto>();

            var fapiClientInputs = new List<FapiEntityDto>();
            foreach (var clientInput in contract.ClientInputs)
            {
                var fapiClientInput = new FapiEntityDto(
                    clientInput.Name,
                    clientInput.InputId,
                    (ushort) clientInput.NumberOfBits,
                    clientInput.VectorElements.Count(),
                    FapiEntityType.ClientInput,
                    isProgramDependent: clientInput.IsProgramDependent);
                fapiClientInputs.Add(fapiClientInput);
            }

            return fapiClientInputs;
        }

        /// <summary>
        /// Mirrors GetFapiClientInputs for product inputs, with program dependence fixed to false.
        /// </summary>
        public IEnumerable<FapiEntityDto> GetFapiProductInputs(FapiServiceDto fapiService)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return Enumerable.Empty<FapiEntityDto>();

            var fapiProductInputs = new List<FapiEntityDto>();
            foreach (var productInput in contract.ProductInputs)
            {
                var fapiProductInput = new FapiEntityDto(
                    productInput.Name,
                    productInput.InputId,
                    (ushort) productInput.NumberOfBits,
                    productInput.VectorElements.Count(),
                    FapiEntityType.ProductInput,
                    isProgramDependent: false);
                fapiProductInputs.Add(fapiProductInput);
            }

            return fapiProductInputs;
        }

        /// <summary>
        /// Mirrors GetFapiClientInputs for client outputs, using OutputId.
        /// </summary>
        public IEnumerable<FapiEntityDto> GetFapiClientOutputs(FapiServiceDto fapiService)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return Enumerable.Empty<FapiEntityDto>();

            var fapiClientOutputs = new List<FapiEntityDto>();
            foreach (var clientOutput in contract.ClientOutputs)
            {
                var fapiClientOutput = new FapiEntityDto(
                    clientOutput.Name,
                    clientOutput.OutputId,
                    (ushort) clientOutput.NumberOfBits,
                    clientOutput.VectorElements.Count(),
                    FapiEntityType.ClientOutput,
                    isProgramDependent: clientOutput.IsProgramDependent);
                fapiClientOutputs.Add(fapiClientOutput);
            }

            return fapiClientOutputs;
        }

        /// <summary>
        /// Mirrors GetFapiClientInputs for client status outputs, using StatusOutputId.
        /// </summary>
        public IEnumerable<FapiEntityDto> GetFapiClientStatusOutputs(FapiServiceDto fapiService)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return Enumerable.Empty<FapiEntityDto>();

            var fapiClientStatusOutputs = new List<FapiEntityDto>();
            foreach (var clientStatusOutput in contract.ClientStatusOutputs)
            {
                var fapiClientStatusOutput = new FapiEntityDto(
                    clientStatusOutput.Name,
                    clientStatusOutput.StatusOutputId,
                    (ushort) clientStatusOutput.NumberOfBits,
                    clientStatusOutput.VectorElements.Count(),
                    FapiEntityType.ClientStatusOutput,
                    isProgramDependent: clientStatusOutput.IsProgramDependent);
                fapiClientStatusOutputs.Add(fapiClientStatusOutput);
            }

            return fapiClientStatusOutputs;
        }

        /// <summary>
        /// Copies only CommandId and Name for each command; command inputs are fetched separately
        /// through GetFapiCommandInput.
        /// </summary>
        public IEnumerable<FapiCommandDto> GetFapiCommands(FapiServiceDto fapiService)
        {
            var contract = GetFapiClientServiceContract(fapiService.ServiceId, fapiService.Version.ToString());
            if (contract == null)
                return Enumerable.Empty<FapiCommandDto>();

            var fapiCommands = new List<FapiCommandDto>();
            foreach (var command in contract.FapiCommands)
            {
                var fapiCommand = new FapiCommandDto(command.CommandId, command.Name);
                fapiCommands.Add(fapiCommand);
            }

            return fapiCommands;
        }

        /// <summary>
        /// Does nothing without a tracker; otherwise sends one event carrying the requested id and
        /// version string as properties.
        /// </summary>
        private void TrackUnknownService(int id, string version)
        {
            _appCenterTracker?.TrackEvents("[Foundation] [ParStore] Unknown service requested! [v1]",
                                           new Dictionary<string, string>
                                           {
                                               {"Service Id", id.ToString()},
                                               {"Requested version", version}
                                           });
        }
    }
}
