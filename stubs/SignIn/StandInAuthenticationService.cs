// Stand-in for the Azure AD B2C sign-in service reached through MSAL (Microsoft.Identity.Client):
// registered as Component.ADB2CAuthorization.IAuthenticationService in place of AuthenticationService.
// Interactive sign-in asks for an account on a stand-in sign-in page (pushed modally on the current
// page, as MSAL's embedded web view would be); silent sign-in answers for the stored account id.
// The access token is derived from the account, so each account gets its own token.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Component.ADB2CAuthorization;
using Microsoft.Identity.Client;
using Xamarin.Forms;

namespace Stubs.SignIn
{
    public class StandInAuthenticationService : IAuthenticationService
    {
        private const int TokenLifetimeHours = 1;

        public async Task<AuthenticationResult> GetAuthenticationResult(object uiParent)
        {
            var page = new SignInPromptPage();
            var navigation = Application.Current.MainPage.Navigation;
            await navigation.PushModalAsync(page);
            string account;
            try
            {
                account = await page.Result;
            }
            finally
            {
                await navigation.PopModalAsync();
            }

            if (string.IsNullOrWhiteSpace(account))
            {
                // What MSAL throws when the user leaves the sign-in page without signing in.
                throw new MsalClientException(MsalError.AuthenticationCanceledError, "User canceled authentication.");
            }

            return CreateResult(account.Trim());
        }

        public Task<AuthenticationResult> GetAuthenticationResultSilent(object uiParent, string accountID)
        {
            if (string.IsNullOrWhiteSpace(accountID))
            {
                // What MSAL throws when no cached account matches.
                throw new MsalUiRequiredException(MsalError.UserNullError, "No account was passed to the silent call.");
            }

            return Task.FromResult(CreateResult(accountID));
        }

        private static AuthenticationResult CreateResult(string accountId)
        {
            var account = new StandInAccount(accountId);
            var expiresOn = DateTimeOffset.UtcNow.AddHours(TokenLifetimeHours);
            return new AuthenticationResult(
                CreateAccessToken(accountId),
                false,
                accountId,
                expiresOn,
                expiresOn,
                string.Empty,
                account,
                string.Empty,
                Array.Empty<string>(),
                Guid.NewGuid());
        }

        /// <summary>
        /// The same account always gets the same token, two accounts never share one.
        /// </summary>
        public static string CreateAccessToken(string accountId)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(accountId));
                return "standin." + Convert.ToBase64String(hash).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        private class StandInAccount : IAccount
        {
            public StandInAccount(string accountId)
            {
                Username = accountId;
                HomeAccountId = new AccountId(accountId);
            }

            public string Username { get; }

            public string Environment => "standin";

            public AccountId HomeAccountId { get; }
        }
    }
}
