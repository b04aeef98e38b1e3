/*
 * Declares the two token operations. In AuthorizationService, both report failure as an empty
 * string.
 */
using System.Threading.Tasks;
using Component.Command;

namespace Component.ADB2CAuthorization.Forms.Services
{
    public interface IAuthorizationService
    {
        Task<string> GetAccessToken(IUIContextProvider uiContextProvider);

        Task<string> GetAccessTokenSilently(IUIContextProvider uiContextProvider, bool isInteractiveAuthenticationRequiredOnFailure = false);
    }
}
