using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;

namespace Component.ADB2CAuthorization
{
    /// <summary>
    /// Wraps an injected authentication service and hands it one public client application, so
    /// interactive and silent sign-in share the same token cache.
    /// </summary>
    public class AuthorizationService : IAuthorizationService
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly ILogger<AuthorizationService> _logger;
        private readonly IPublicClientApplication _authenticationClient;

        /// <summary>
        /// Creates the public client application used for sign-in
        /// </summary>
        public AuthorizationService(IAuthenticationService authenticationService,
            ILogger<AuthorizationService> logger)
        {
            _authenticationService = authenticationService;
            _logger = logger;
            _logger.LogInformation("Ctor AuthorizationService");
            // The redirect URI is built from the client id in the msal{clientId}://auth form. It
            // has to match the URI registered for the app, or the interactive sign-in cannot
            // return.
            _authenticationClient = PublicClientApplicationBuilder.Create(Constants.ClientId).
                WithIosKeychainSecurityGroup(Constants.IosKeychainSecurityGroups).
                WithB2CAuthority(Constants.AuthoritySignIn).
                WithRedirectUri($"msal{Constants.ClientId}://auth").
                Build();

            _logger.LogInformation("create client PublicClientApplicationBuilder");
        }

        /// <summary>
        /// Gets the authorization code for the authenticated user against the endpoints
        /// </summary>
        /// <param name="UiParent">The UI parent in ios is the parentwindow</param>
        public async Task<AuthenticationResult> GetAuthorizationResultAsync(object UiParent)
        {
            // Failures are logged and rethrown unchanged, so the caller still decides how to react
            // to cancellation or an expired account.
            try
            {
                _logger.LogInformation("GetAuthenticationResult interactively()");

                var result = await _authenticationService.GetAuthenticationResult(_authenticationClient, UiParent);
                _logger.LogInformation("received result");
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Error in ADB2CComponent");
                // The exception details go out only at trace level. The information-level line
                // just marks that an error happened.
                _logger.LogTrace(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Gets the authorization code for the authenticated user against the endpoints
        /// </summary>
        /// <param name="uiParent">The UI parent in ios is the parentwindow</param>
        /// <param name="accountID">The account is ID, received from the authenticationresult, it was stored and reused next time the APP was started</param>
        public async Task<AuthenticationResult> GetAuthorizationTokenSilentAsync(object uiParent, string accountID)
        {
            // This path depends on the caller having kept the account id from an earlier result.
            // If that account is no longer known, the rethrown exception tells the caller to fall
            // back to interactive sign-in.
            try
            {
                _logger.LogInformation("GetAuthenticationResult Silently()");

                var result = await _authenticationService.GetAuthenticationResultSilent(_authenticationClient, uiParent, accountID);
                _logger.LogInformation("received result");
                return result;
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Error in ADB2CComponent");
                _logger.LogTrace(ex, ex.Message);
                throw;
            }
        }
    }
}
