/*
 * Obtains ADB2C access tokens through the Microsoft Identity client, either silently from a stored
 * account id or through interactive sign-in. GetAccessToken is the entry point. With no valid
 * stored account id it opens the introduction page and waits until that page runs one of two
 * commands. Otherwise it tries silent acquisition with interactive fallback. Both paths save the
 * returned account identifier through the user data service. Failures come back as an empty string
 * rather than an exception. Network checks and error dialogs go through
 * ShowNetworkErrorOnInternetNotConnected and the error dialog service.
 */
using System;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Contracts.Models;
using Component.Core.Navigation;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;

namespace Component.ADB2CAuthorization.Forms.Services
{
    public class AuthorizationService : IAuthorizationService
    {
        private readonly ILogger<AuthorizationService> _logger;
        private readonly IAuthenticationService _authenticationService;
        private readonly IUserdataService _userDataService;
        private readonly INetworkService _networkService;
        private readonly IErrorDialogService _errorDialogService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// These are replaced on every GetAccessToken call that needs sign-in, so they hold the
        /// commands of the latest such call.
        /// </summary>
        public IAsyncCommand SignUpCommand { get; private set; }
        public IAsyncCommand ContinueAsGuestCommand { get; private set; }

        public AuthorizationService(
            ILogger<AuthorizationService> logger,
            IAuthenticationService authenticationService,
            IUserdataService userDataService,
            INetworkService networkService,
            IErrorDialogService errorDialogService,
            INavigationService navigationService)
        {
            _logger = logger;
            _authenticationService = authenticationService;
            _userDataService = userDataService;
            _networkService = networkService;
            _errorDialogService = errorDialogService;
            _navigationService = navigationService;
        }

        public async Task<string> GetAccessToken(IUIContextProvider uiContextProvider)
        {
            // The UI context is read once and captured by the sign-up command, so interactive
            // login uses the context present when this call started.
            var uiParent = uiContextProvider.UIContext;
            var accountId = await _userDataService.GetAccountId();
            var isExpired = await _userDataService.IsAccountIdExpired();
            // Example: a stored id "abc" that is not expired takes the silent path. An empty id,
            // or an expired one, opens the introduction page.
            if (string.IsNullOrEmpty(accountId) || isExpired)
            {
                // This links the page's command callbacks to this method. The method does not
                // return until one of the commands sets a result.
                var taskCompletionSource = new TaskCompletionSource<string>();
                SignUpCommand = new AsyncCommand(
                    async (d) =>
                    {
                        var accessToken = await GetAccessTokenInteractively(uiParent);
                        // An empty token neither navigates back nor sets a result. The page stays
                        // open and the returned task remains pending.
                        if (!string.IsNullOrEmpty(accessToken))
                        {
                            // Navigating back before completing means the caller resumes only
                            // after the page has been popped.
                            await _navigationService.GoBackAsync();
                            taskCompletionSource.SetResult(accessToken);
                        }
                    });
                ContinueAsGuestCommand = new AsyncCommand(
                    async (d) =>
                    {
                        _logger.LogInformation("User returning back without login, hence token would be empty");
                        await _navigationService.GoBackAsync();
                        // The guest path completes the pending call with an empty token.
                        taskCompletionSource.SetResult(string.Empty);
                    });
                var navigationParameters = new NavigationParameters();
                navigationParameters.Add("SignUpCommand", SignUpCommand);
                navigationParameters.Add("ContinueAsGuestCommand", ContinueAsGuestCommand);
                // Both commands reach the page only through these navigation parameters.
                await _navigationService.NavigateAsync(Constants.IntroductionPageViewPath, navigationParameters);
                return await taskCompletionSource.Task;
            }

            // Passing true lets silent failures fall back to interactive login and show error
            // dialogs.
            return await GetAccessTokenSilently(uiContextProvider, true);
        }

        private async Task<string> GetAccessTokenInteractively(object uiParent)
        {
            try
            {
                // When offline, login proceeds only if the network dialog returns true. Otherwise
                // the result is empty.
                if (!await ShowNetworkErrorOnInternetNotConnected())
                {
                    return string.Empty;
                }

                _logger.LogInformation("AuthorizationService:GetAccessTokenInteractively:Started");
                var authResult = await _authenticationService.GetAuthenticationResult(uiParent);
                if (authResult?.AccessToken is not null)
                {
                    _logger.LogInformation("AuthorizationService:GetAccessTokenInteractively - token received");
                    // The identifier is null when HomeAccountId is null, and it is saved as is.
                    await _userDataService.SaveAccountId(authResult.Account.HomeAccountId?.Identifier);
                    return authResult.AccessToken;
                }
            }
            catch (MsalClientException ex)
            {
                // MsalClientException is only logged, with no dialog. It must be caught before the
                // general Exception handler.
                _logger.LogInformation("Authentication cancelled probably by user using android back button, hence not showing any error dialog");
                _logger.LogError(ex, "User may have pressed android back button on login web screen");
            }
            catch (Exception ex)
            {
                // Any other failure shows the generic error dialog, then falls through to the
                // empty result.
                _logger.LogError(ex, "Exception occured in AuthorizationService:GetAccessToken");
                await _errorDialogService.ShowErrorDialog();
            }

            // This line is also reached when the result, or its AccessToken, is null.
            _logger.LogInformation("AuthorizationService:GetAccessTokenInteractively - did not receive valid token, hence returning empty string");
            return string.Empty;
        }

        public async Task<string> GetAccessTokenSilently(IUIContextProvider uiContextProvider, bool isInteractiveAuthenticationRequiredOnFailure = false)
        {
            var uiParent = uiContextProvider.UIContext;
            try
            {
                _logger.LogInformation($"AuthorizationService:GetAccessTokenSilently- isInteractiveAuthenticationRequiredOnFailure - {isInteractiveAuthenticationRequiredOnFailure}");
                // Offline with no interactive fallback returns empty without a dialog. Offline
                // with fallback shows the network dialog below. Online continues.
                if (!_networkService.IsConnected && !isInteractiveAuthenticationRequiredOnFailure)
                {
                    _logger.LogInformation("AuthorizationService:GetAccessTokenSilently - internet not connected, and client has requested not to show any UI, hence returning empty token without showing any network error dialog");
                    return string.Empty;
                }

                if (!await ShowNetworkErrorOnInternetNotConnected())
                {
                    return string.Empty;
                }

                var accountId = await _userDataService.GetAccountId();
                // Silent acquisition uses the stored account id. An MsalUiRequiredException from
                // here goes to the handler below.
                var authResult = await _authenticationService.GetAuthenticationResultSilent(uiParent, accountId);
                if (authResult?.AccessToken is not null)
                {
                    _logger.LogInformation("AuthorizationService:GetAccessTokenSilently - token receieved");
                    await _userDataService.SaveAccountId(authResult.Account.HomeAccountId?.Identifier);
                    return authResult.AccessToken;
                }

                _logger.LogInformation("AuthorizationService:GetAccessTokenSilently - did not receive valid token silently, hence returning empty string");
                return string.Empty;
            }
            catch (MsalUiRequiredException ex)
            {
                return await OnMsalUiRequiredExceptionAsync(ex, uiParent, isInteractiveAuthenticationRequiredOnFailure);
            }
            catch (Exception ex)
            {
                _logger.LogInformation(ex, ex.Message);
                _logger.LogError(ex, "Error in ADB2CComponent :  Authentication Service : GetAuthenticationResultSilent");
                // The error dialog appears only when the caller allowed UI on failure.
                if (isInteractiveAuthenticationRequiredOnFailure)
                {
                    await _errorDialogService.ShowErrorDialog();
                }

                return string.Empty;
            }
        }

        private async Task<string> OnMsalUiRequiredExceptionAsync(MsalUiRequiredException ex, object uiParent, bool isInteractiveAuthenticationRequiredOnFailure)
        {
            _logger.LogInformation(ex, "AuthorizationService:GetAccessTokenSilently - MsalUiRequiredEception exception occured");
            _logger.LogError(ex, ex.Message);
            // Without the flag, the method never opens the login UI and returns empty.
            if (!isInteractiveAuthenticationRequiredOnFailure)
            {
                _logger.LogInformation("Client requested not to re-login if silent auth fails, hence returning empty token");
                return string.Empty;
            }

            _logger.LogInformation("Silent auth fails, hence trying to relogin interactively using login UI");
            return await GetAccessTokenInteractively(uiParent);
        }

        private async Task<bool> ShowNetworkErrorOnInternetNotConnected()
        {
            if (_networkService.IsConnected)
            {
                return true;
            }

            // Offline, the dialog's boolean result decides whether the caller continues.
            return await _errorDialogService.ShowNetworkErrorDialog();
        }
    }
}
