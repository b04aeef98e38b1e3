using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Component.ADB2CAuthorization
{
    public class PairingIdSyncService : IPairingIdSyncService
    {
        private readonly HttpClient _httpClient;
        private readonly ILogger<PairingIdSyncService> _logger;

        public PairingIdSyncService(ILogger<PairingIdSyncService> logger, HttpClient httpClient)
        {
            _logger = logger;
            _httpClient = httpClient;
        }

        /// <summary>
        /// Gets the Pairing id.
        /// The calendar owners copytext to use in their calendar message
        /// </summary>
        /// <returns>The pairing id has to be send to the owner</returns>
        public async Task<string> GetPairingId(string accessToken)
        {
            // Starts empty, but any failure rethrows, so callers never receive this initial value.
            string pairingId = "";
            try
            {
                _logger.LogInformation("Getting the pairing id from web");

                pairingId = await CreateHttpClient(accessToken).GetStringAsync(Constants.PairingIdUrl);
                // The pairing id is written to the information log in full.
                _logger.LogInformation($"Pairing Id in the web is {pairingId}");
            }
            catch(Exception ex)
            {
                _logger.LogInformation("Error in ADB2CComponent");
                _logger.LogTrace(ex, ex.Message);
                throw;
            }
            return pairingId;
        }

        /// <summary>
        /// Sets the Pairing id.
        /// The calendar sharee copy this pair id from the calendar message they recieve from the owner
        /// This identifies the calendar to these emails
        /// </summary>
        /// <param name="accessToken">The authentication token to been authenticated by the endpoint</param>
        public async Task SetPairingId(string pairingId, string accessToken)
        {
            try
            {
                _logger.LogInformation($"Setting the pairing id {pairingId} to web");

                var client = CreateHttpClient(accessToken);
                var stringContent = new StringContent(pairingId);
                // The body is the raw pairing id string, sent with a JSON content type.
                stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/Json");

                // A rejected post throws, so success is only logged for an accepted response.
                var response = await client.PostAsync(Constants.PairingIdUrl, stringContent);
                response.EnsureSuccessStatusCode();
                _logger.LogInformation($"Pairing Id {pairingId} is set in the web");
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Error in ADB2CComponent");
                _logger.LogTrace(ex, ex.Message);
                throw;
            }

        }

        /// <summary>
        /// This changes the default headers of the shared injected client and returns the same
        /// instance. Every later request through that client carries the most recent token, and
        /// concurrent calls with different tokens overwrite each other's header.
        /// </summary>
        private HttpClient CreateHttpClient(string accessToken)
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            return _httpClient;

        }
    }
}
