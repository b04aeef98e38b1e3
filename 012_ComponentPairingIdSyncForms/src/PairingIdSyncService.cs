/*
 * Gets a pairing id for the user, sends it to the remote web service, and reconciles it in the
 * background. GetPairingId checks the token and the network, then either generates a fresh id
 * after an app reset or fetches one behind a loader. It replaces an invalid fetched id with a
 * generated one and stores the result under ConfigurationKeys.PairingId. Interactive failures show
 * a dialog and return an empty PairingId or false. SyncPairingIdSilently shows nothing, swallows
 * exceptions, and clears IsPairingIdSyncRequired only after it has either uploaded the local id or
 * copied the remote one.
 */
using Component.Contracts;
using Component.PairingIdSync.Helper;
using Component.PairingIdSync.Model;
using Component.PairingIdSync.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Component.PairingIdSync.Forms
{
    /// <summary>
    /// Holds only the injected services and keeps no mutable state of its own between calls.
    /// </summary>
    public class PairingIdSyncService : IPairingIdSyncService
    {
        private readonly IPairingIdWebService _pairingIdWebService;
        private readonly IConfigurationService _configurationService;
        private readonly ILogger<IPairingIdSyncService> _logger;
        private readonly IErrorDialogService _errorDialogService;
        private readonly INetworkService _networkService;
        private readonly IActivityLoaderDialogService _activityLoaderIndicatorDialogService;

        public PairingIdSyncService(ILogger<IPairingIdSyncService> logger,
                                    IPairingIdWebService pairingIdWebService,
                                    IConfigurationService configurationService,
                                    IErrorDialogService errorDialogService,
                                    INetworkService networkService,
                                    IActivityLoaderDialogService activityLoaderIndicatorDialogService)
        {
            _logger = logger;
            _pairingIdWebService = pairingIdWebService;
            _configurationService = configurationService;
            _errorDialogService = errorDialogService;
            _networkService = networkService;
            _activityLoaderIndicatorDialogService = activityLoaderIndicatorDialogService;
        }

        public async Task<PairingId> GetPairingId(string accessToken, bool isAppResetDone = false)
        {
            // The token is checked before the network, so an empty token shows the generic error
            // dialog even when the device is offline.
            if (!IsAccessTokenValid(accessToken))
            {
                await ShowArgumentError();
                return new PairingId();
            }

            if (!_networkService.IsConnected)
            {
                await _errorDialogService.ShowNetworkErrorDialog();
                return new PairingId();
            }

            // When isAppResetDone is true, the web service is not contacted and a locally
            // generated id is used.
            var pairingId = isAppResetDone ?
                await CreateNewPairingId() :
                await PairingIdFromEasyFit(accessToken);

            // A null from the fetch becomes a default PairingId, and nothing is written to
            // configuration.
            if (pairingId is null)
            {
                _logger.LogInformation("Exception occured while fetching pairing id, hence returning invalid pairing id.");
                return new PairingId();
            }

            _logger.LogInformation($"Pairing id received from EasyFit is : {pairingId}");

            // An invalid fetched id is discarded and a generated one takes its place, which also
            // sets IsPairingIdGenerated.
            if (!pairingId.IsValid())
            {
                _logger.LogInformation("Pairing id received from EasyFit is invalid. Hence creating new pairing ID.");
                pairingId = await CreateNewPairingId();
            }

            // Stored only on this success path, so every early return leaves the saved pairing id
            // unchanged.
            await _configurationService.SetConfiguration(ConfigurationKeys.PairingId, pairingId);

            return pairingId;
        }

        private async Task<PairingId> PairingIdFromEasyFit(string accessToken)
        {
            // The loader wraps just the web call. This path passes false as the second argument,
            // whereas SyncPairingIdSilently passes true.
            await _activityLoaderIndicatorDialogService.ShowLoader();
            var pairingId = await _pairingIdWebService.GetPairingId(accessToken, false);
            await _activityLoaderIndicatorDialogService.DismissLoader();
            return pairingId;
        }

        private async Task<PairingId> CreateNewPairingId()
        {
            var pairingId = PairingAddressHelper.GeneratePairingId();
            _logger.LogInformation($"Generated pairing identifier is : {pairingId}");
            // This flag is set every time an id is generated, both after an app reset and when a
            // fetched id is invalid.
            await _configurationService.SetConfiguration(ConfigurationKeys.IsPairingIdGenerated, true);
            return pairingId;
        }

        /// <summary>
        /// Returns false without contacting the web service when the token is bad or the device is
        /// offline; otherwise it returns the post result unchanged.
        /// </summary>
        public async Task<bool> SendPairingId(PairingId pairingId, string accessToken)
        {
            if (!IsAccessTokenValid(accessToken))
            {
                await ShowArgumentError();
                return false;
            }

            if (!_networkService.IsConnected)
            {
                await _errorDialogService.ShowNetworkErrorDialog();
                return false;
            }

            _logger.LogInformation($"Sending pairing id to the EasyFit web app. pairing id : {pairingId}");
            return await _pairingIdWebService.PostPairingId(pairingId, accessToken, false);
        }

        private bool IsAccessTokenValid(string accessToken)
        {
            // Null, empty and whitespace-only tokens all fail; for example, "  " returns false.
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrWhiteSpace(accessToken))
            {
                _logger.LogInformation("Access token is invalid.");
                return false;
            }

            _logger.LogInformation("Access token is valid.");
            return true;
        }

        private async Task ShowArgumentError()
        {
            _logger.LogInformation("Access token cannot not be null or empty or whitespace.");
            await _errorDialogService.ShowErrorDialog();
        }

        /// <summary>
        /// Unlike the other public methods, this path shows no dialogs or loader.
        /// </summary>
        public async Task SyncPairingIdSilently(byte pairingAddress, string accessToken)
        {
            try
            {
                // When offline it returns quietly, and IsPairingIdSyncRequired keeps its current
                // value.
                if (!_networkService.IsConnected)
                {
                    return;
                }

                var pairingIdFromEasyFit = await _pairingIdWebService.GetPairingId(accessToken, true);
                _logger.LogInformation($"Pairing Id received during {nameof(SyncPairingIdSilently)} : {pairingIdFromEasyFit}");

                if (!pairingIdFromEasyFit.IsValid())
                {
                    _logger.LogInformation("Pairing Id in the portal is invalid. Hence, sending local pairing address to the EasyFit");
                    // The remote id is invalid, so the byte address is converted with
                    // GetIdFromPairingAddress and uploaded; local configuration is not rewritten
                    // on this branch.
                    if (!await _pairingIdWebService
                          .PostPairingId(pairingAddress.GetIdFromPairingAddress(), accessToken, true))
                    {
                        return;
                    }
                }
                else
                {
                    var pairingIdInLocalDb = await _configurationService.GetConfiguration<PairingId>(ConfigurationKeys.PairingId);
                    _logger.LogInformation($"Pairing Id saved in the database : {pairingIdInLocalDb}");

                    // Only Right is compared. A missing local entry compares as null, so it is
                    // overwritten unless the remote Right is also null.
                    if (pairingIdInLocalDb?.Right != pairingIdFromEasyFit?.Right)
                    {
                        _logger.LogInformation("Since pairing id is not same in th easy fit and local db, hence updating local db");
                        await _configurationService.SetConfiguration(ConfigurationKeys.PairingId, pairingIdFromEasyFit);
                    }
                }

                _logger.LogInformation("Pairing id synced with EasyFit. Hence resetting back the IsPairingIdSyncRequired to false");
                // The flag is cleared only when PostPairingId, if called, returned true.
                await _configurationService.SetConfiguration(ConfigurationKeys.IsPairingIdSyncRequired, false);
            }
            catch (Exception)
            {
                // Any exception ends the sync here, before the flag is cleared; its type and
                // message are not logged.
                _logger.LogInformation($"{nameof(SyncPairingIdSilently)} failed due to exception in Component:PairingIdSync:PairingIdSyncService:SyncPairingIdSilently");
            }
        }
    }
}
