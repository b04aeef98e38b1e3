/*
 * Builds a BackendConfiguration fluently. The constructor fills the required identity fields and a
 * default expiry. Each Set method overwrites one optional field and returns the same builder for
 * chaining, and Build hands back the instance.
 */
using Component.ADB2CAuthorization.Model;

namespace Component.ADB2CAuthorization.BackendConfigs
{
    public class BackendConfigurationBuilder
    {
        readonly BackendConfiguration _backendConfiguration;

        public BackendConfigurationBuilder(BackendEnvironment environment, string clientId, string tenantName, string tenantId, string signInPolicy)
        {
            _backendConfiguration = new BackendConfiguration(environment)
            {
                ClientId = clientId,
                TenantName = tenantName,
                TenantId = tenantId,
                SignInPolicy = signInPolicy
            };

            // This 10000-day default holds unless SetAccountExpiryDays is called later in the
            // chain, as the Vibe entries do with 7.
            _backendConfiguration.AccountExpiryDays = 10000;

        }

        public BackendConfigurationBuilder SetIosKeychainSecurityGroups(string iosKeychainSecurityGroups)
        {
            _backendConfiguration.IosKeychainSecurityGroups = iosKeychainSecurityGroups;
            return this;
        }

        public BackendConfigurationBuilder SetScopes(string[] scopes)
        {
            _backendConfiguration.Scopes = scopes;
            return this;
        }

        public BackendConfigurationBuilder SetAccountExpiryDays(int accountExpiryDays)
        {
            _backendConfiguration.AccountExpiryDays = accountExpiryDays;
            return this;
        }

        /// <summary>
        /// Returns the same object on every call, not a copy, so Set calls made after Build still
        /// change it.
        /// </summary>
        public BackendConfiguration Build() => _backendConfiguration;

    }
}
