using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiProtocol.Core.Contracts
{
    /// <summary>
    /// A hearing aid that FAPI requests can be sent to. The BLE layer's hearing aids implement it;
    /// the FAPI command execution casts the hearing aid of a HiCommand to it.
    /// </summary>
    public interface IFapiDevice
    {
        /// <summary>Sends the request and completes when its answer is in the request (SetResponse).</summary>
        Task WriteFapiDataAsync(FapiRequest request, CancellationToken ct);

        /// <summary>The FAPI service contracts (id, version) the hearing aid reports.</summary>
        Task<IEnumerable<FapiContract>> GetFapiContractsAsync(CancellationToken ct);
    }
}
