/*
 * Contract for getting MSAL authentication results. Both calls take an untyped UI parent, and the
 * silent one also takes an account id.
 */
using System.Threading.Tasks;
using Microsoft.Identity.Client;

namespace Component.ADB2CAuthorization
{
    public interface IAuthenticationService
    {
        Task<AuthenticationResult> GetAuthenticationResult(object uiParent);
        Task<AuthenticationResult> GetAuthenticationResultSilent(object uiParent, string accountID);
    }
}
