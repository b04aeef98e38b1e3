/*
 * Obtains MSAL tokens for an Azure AD B2C sign-in, either interactively or silently for a known
 * account. Each public method first builds a new public client application from the active backend
 * configuration, then reads that configuration again for the scopes. As a result, a change of
 * active backend takes effect on the next call. No client instance is kept between calls; only the
 * logger and the configuration service are stored.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Service;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;
using System.Diagnostics.CodeAnalysis;

namespace Component.ADB2CAuthorization
{
    [ExcludeFromCodeCoverage]
    public class AuthenticationService : IAuthenticationService
    {
        private readonly ILogger<AuthenticationService> _logger;

        private readonly IActiveBackendConfigurationService _activeBackendConfigurationService;

        public AuthenticationService(ILogger<AuthenticationService> logger, IActiveBackendConfigurationService activeBackendConfigurationService)
        {
            _logger = logger;
            _activeBackendConfigurationService = activeBackendConfigurationService;
        }

        /// <inheritdoc />
        public async Task<AuthenticationResult> GetAuthenticationResult(object uiParent)
        {
            // The client is built before the scopes are read, so the configuration service is
            // queried twice for each token request.
            var client = await CreateIPublicClientApplicationAsync();
            var configs = await _activeBackendConfigurationService.GetActiveBackendConfiguration();

            _logger.LogInformation("Getting AuthResult");
            // Prompt.SelectAccount makes the user choose an account even when one is already
            // signed in. uiParent is handed to MSAL as the parent activity or window, and the
            // embedded web view is used instead of the system browser.
            var authResult = await client.AcquireTokenInteractive(configs.Scopes)
                        .WithPrompt(Prompt.SelectAccount)
                        .WithParentActivityOrWindow(uiParent)
                        .WithUseEmbeddedWebView(true)
                        .ExecuteAsync();
            _logger.LogInformation("Received AuthResult");

            return authResult;
        }

        /// <inheritdoc />
        public async Task<AuthenticationResult> GetAuthenticationResultSilent(object uiParent, string accountID)
        {
            _logger.LogInformation($"AuthenticationService:GetAuthenticationResultSilent()");
            var client = await CreateIPublicClientApplicationAsync();
            var configs = await _activeBackendConfigurationService.GetActiveBackendConfiguration();
            var accounts = await client.GetAccountsAsync();
            _logger.LogInformation("account counts:-> " + accounts.Count().ToString());
            // Uses ordinal, case-sensitive string equality on HomeAccountId.Identifier. When no
            // cached account matches, account is null and is passed to AcquireTokenSilent as is.
            var account = accounts.FirstOrDefault(acc => acc.HomeAccountId.Identifier.Equals(accountID));
            return await client.AcquireTokenSilent(configs.Scopes, account).ExecuteAsync();
        }

        private async Task<IPublicClientApplication> CreateIPublicClientApplicationAsync()
        {
            _logger.LogInformation("create client PublicClientApplicationBuilder");
            var config = await _activeBackendConfigurationService.GetActiveBackendConfiguration();
            var builder = PublicClientApplicationBuilder.Create(config.ClientId)
                .WithIosKeychainSecurityGroup(config.IosKeychainSecurityGroups)
                .WithB2CAuthority("https://" + config.TenantName + ".b2clogin.com/tfp/" + config.TenantId + "/" + config.SignInPolicy)
                .WithRedirectUri("msal" + config.ClientId + "://auth");
            return builder.Build();
        }
    }
}
