using Component.PairingIdSync.Model;
using System.Threading.Tasks;

namespace Component.PairingIdSync.Forms
{
    /// <summary>
    /// Xamarin.Forms facade over the pairing id web service, adding network checks, dialogs and
    /// local persistence.
    /// </summary>
    public interface IPairingIdSyncService
    {
        /// <summary>
        /// Returns the <see cref="PairingId"/>.
        /// </summary>
        /// <param name="accessToken">Access token</param>
        /// <param name="isAppResetDone">A boolean to determine whether a new pairing id is generated after an app reset</param>
        /// <returns><see cref="PairingId"/></returns>
        Task<PairingId> GetPairingId(string accessToken, bool isAppResetDone = false);

        /// <summary>
        /// Sends pairing id to EasyFit.
        /// </summary>
        /// <param name="pairingId"><see cref="PairingId"/> to be sent</param>
        /// <param name="accessToken">Access token</param>
        /// <returns>Returns true if succeeded otherwise return false</returns>
        Task<bool> SendPairingId(PairingId pairingId, string accessToken);

        /// <summary>
        /// Brings portal and local pairing ids into step without UI and clears
        /// IsPairingIdSyncRequired on success. Never throws; the pairing address is posted only
        /// when the portal id is invalid.
        /// </summary>
        Task SyncPairingIdSilently(byte pairingAddress, string accessToken);
    }
}
