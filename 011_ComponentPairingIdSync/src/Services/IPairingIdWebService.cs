/*
 * Reads and writes the pairing id on the backend; throwException picks rethrowing failures over
 * showing an error dialog.
 */
using Component.PairingIdSync.Model;
using System.Threading.Tasks;

namespace Component.PairingIdSync.Services
{
    public interface IPairingIdWebService
    {
        Task<PairingId> GetPairingId(string accessToken, bool throwException = false);

        Task<bool> PostPairingId(PairingId pairingId, string accessToken, bool throwException = false);
    }
}
