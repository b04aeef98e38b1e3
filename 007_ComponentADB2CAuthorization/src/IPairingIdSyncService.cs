/*
 * Reads and writes a pairing id, each call passing the caller's access token.
 */
using System.Threading.Tasks;

namespace Component.ADB2CAuthorization
{
    public interface IPairingIdSyncService
    {
        Task<string> GetPairingId(string accessToken);

        Task SetPairingId(string pairingId, string accessToken);        
    }
}
