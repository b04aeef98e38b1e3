/*
 * Exchanges the pairing id with the backend pairing endpoint for a bearer-token user. Each call
 * first resolves the URL from the stored backend environment, sets the token on the injected
 * client, then sends the request and treats any non-success status as a failure. Failures are
 * logged and either rethrown, when throwException is true, or shown in the generic error dialog,
 * after which GET returns null and POST returns false. Because the dialog task completes only on
 * confirmation, a handled failure returns to the caller only after the user confirms.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Component.Contracts;
using Component.PairingIdSync.Model;
using BackendEnvironment = Component.ADB2CAuthorization.Model.BackendEnvironment;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Component.PairingIdSync.Services
{
    public class PairingIdWebService : IPairingIdWebService
    {
        private readonly IHttpClient _httpClient;

        private readonly ILogger<IPairingIdWebService> _logger;

        private readonly IErrorDialogService _errorDialogService;

        private readonly IConfigurationService _configurationService;

        public PairingIdWebService(ILogger<IPairingIdWebService> logger, IHttpClient httpClient,
            IErrorDialogService errorDialogService,
            IConfigurationService configurationService)
        {
            _httpClient = httpClient;

            _logger = logger;

            _errorDialogService = errorDialogService;

            _configurationService = configurationService;
        }

        public async Task<PairingId> GetPairingId(string accessToken, bool throwException = false)
        {
            // Declared outside the try so the catch blocks can log the status; it stays null when
            // the failure happens before a response arrives, hence the null-conditional.
            HttpResponseMessage response = null;
            try
            {
                var pairingIdUrl = await GetPairingIdUrl();

                _httpClient.SetBearerToken(accessToken);

                response = await _httpClient.GetAsync(pairingIdUrl);

                // A non-2xx status throws HttpRequestException here, which reaches the first catch
                // with the response set.
                response.EnsureSuccessStatusCode();

                _logger.LogInformation(
                    $"http GET request completed with status code: {response.StatusCode} in Component:PairingIdSync:PairingIdSyncWebService:GetPairingId");

                // A missing "right" field keeps its -1 default, which IsValid rejects; a missing
                // "left" also stays -1.
                return JsonConvert.DeserializeObject<PairingId>(await response.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException httpRequestException)
            {
                _logger.LogError(httpRequestException,
                    $"HttpRequestException with status code {response?.StatusCode} in Component:PairingIdSync:PairingIdSyncWebService:GetPairingId");

                _logger.LogInformation($"http response : {response}");

                // A bare throw rethrows with the original stack trace.
                if (throwException)
                    throw;

                await _errorDialogService.ShowErrorDialog();

                return null;
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Exception in Component:PairingIdSync:PairingIdSyncWebService:GetPairingId");

                if (throwException)
                    throw;

                await _errorDialogService.ShowErrorDialog();

                return null;
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive: "Staging" gives StagingBaseUrl plus the
        /// path, while "staging", an empty value or any other name falls back to production.
        /// </summary>
        private async Task<string> GetPairingIdUrl()
        {
            var backendConfiguration =
                await _configurationService.GetConfiguration<string>(ConfigurationKeys.BackendEnvironment);

            if (!string.IsNullOrEmpty(backendConfiguration))
            {
                // BackendEnvironment here is the ADB2CAuthorization enum aliased above, not this
                // component's Model enum.
                if (backendConfiguration.Equals(BackendEnvironment.Staging.ToString()))
                    return Config.StagingBaseUrl + Config.PairingIdUrl;
            }

            return Config.ProductionBaseUrl + Config.PairingIdUrl;
        }

        public async Task<bool> PostPairingId(PairingId pairingId, string accessToken, bool throwException = false)
        {
            HttpResponseMessage response = null;
            try
            {
                var pairingIdUrl = await GetPairingIdUrl();

                _httpClient.SetBearerToken(accessToken);

                // The body is the JSON from PairingId's attributes, e.g. {"left":3,"right":3}.
                var httpContent = new StringContent(JsonConvert.SerializeObject(pairingId));
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/Json");

                response = await _httpClient.PostAsync(pairingIdUrl, httpContent);

                response.EnsureSuccessStatusCode();

                _logger.LogInformation(
                    $"http POST request completed with status code: {response.StatusCode} in Component:PairingIdSync:PairingIdSyncWebService:PostPairingId");

                return true;
            }
            catch (HttpRequestException httpRequestException)
            {
                _logger.LogError(httpRequestException,
                    $"HttpRequestException with status code: {response?.StatusCode} in Component:PairingIdSync:PairingIdSyncWebService:PostPairingId");

                _logger.LogInformation($"http response : {response}");

                if (throwException)
                    throw;

                await _errorDialogService.ShowErrorDialog();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Exception in Component:PairingIdSync:PairingIdSyncWebService:PostPairingId");

                if (throwException)
                    throw;

                await _errorDialogService.ShowErrorDialog();
            }

            // Reached only after a handled failure; the success path returns inside the try.
            return false;
        }
    }
}
