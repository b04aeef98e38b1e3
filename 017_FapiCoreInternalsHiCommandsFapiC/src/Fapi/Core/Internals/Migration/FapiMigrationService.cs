using System.Collections.Generic;
using System.Linq;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;

namespace Fapi.Core.Internals.Migration
{
    /// <summary>Knows which FAPI inputs move from one hearing aid to another (all client inputs in ParStore).</summary>
    public interface IFapiMigrationService
    {
        /// <summary>One entry per client input and service the app knows, values not yet read.</summary>
        IList<FapiMigrationDto> GetMigratableInputs();
    }

    public class FapiMigrationService : IFapiMigrationService
    {
        private readonly IParStoreAccess _parStoreAccess;

        public FapiMigrationService(IParStoreAccess parStoreAccess)
        {
            _parStoreAccess = parStoreAccess;
        }

        public IList<FapiMigrationDto> GetMigratableInputs()
        {
            return _parStoreAccess.GetFapiServices()
                .SelectMany(service => (_parStoreAccess.GetFapiClientInputs(service) ?? Enumerable.Empty<FapiEntityDto>())
                    .Select(input => new FapiMigrationDto { Service = service, Entity = input }))
                .ToList();
        }
    }
}
