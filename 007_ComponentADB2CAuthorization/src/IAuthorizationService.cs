/*
 * Declares how callers get an MSAL AuthenticationResult, either interactively with a UI parent or
 * silently with a stored account ID.
 */
using System.Threading.Tasks;
using Microsoft.Identity.Client;

namespace Component.ADB2CAuthorization
{
    public interface IAuthorizationService
    {
        Task<AuthenticationResult> GetAuthorizationResultAsync(object UiParent);

        Task<AuthenticationResult> GetAuthorizationTokenSilentAsync(object uiParent, string accountID);
    }
}
