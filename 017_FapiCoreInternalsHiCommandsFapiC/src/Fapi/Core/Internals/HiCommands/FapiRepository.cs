using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FapiProtocol.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands
{
    /// <summary>
    /// The FAPI contract versions reported by the hearing aid a command is running on. The execution
    /// sets them before the aid's FAPI commands are created; they flow with that execution only.
    /// </summary>
    public static class FapiRepository
    {
        /// <summary>Returned for a service the hearing aid did not report; commands then take their default branch.</summary>
        public static readonly Version UnknownVersion = new Version(0, 0);

        private static readonly AsyncLocal<IDictionary<int, Version>> Contracts = new AsyncLocal<IDictionary<int, Version>>();

        public static void SetContracts(IEnumerable<FapiContract> contracts)
        {
            Contracts.Value = (contracts ?? Enumerable.Empty<FapiContract>())
                .GroupBy(c => c.Id)
                .ToDictionary(g => g.Key, g => g.Last().Version);
        }

        public static Version GetContractVersion(int serviceId)
        {
            var contracts = Contracts.Value;
            return contracts != null && contracts.TryGetValue(serviceId, out var version) && version != null
                ? version
                : UnknownVersion;
        }

        public static Version GetContractVersion(uint serviceId) => GetContractVersion((int)serviceId);
    }
}
