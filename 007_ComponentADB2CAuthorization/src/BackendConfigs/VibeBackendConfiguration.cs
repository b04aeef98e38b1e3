/*
 * Supplies the Vibe brand's backend settings as one production and one staging entry, each built
 * with BackendConfigurationBuilder. Both set account expiry to 7 days instead of the builder
 * default. The two entries differ only in environment, client id, tenant name, tenant id and scope
 * host; the sign-in policy and keychain group are shared.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;

namespace Component.ADB2CAuthorization.BackendConfigs
{
    public class VibeBackendConfiguration : IBackendConfigurationService
    {
        public Task<IEnumerable<BackendConfiguration>> GetConfigs()
        {
            List<BackendConfiguration> configurations = new List<BackendConfiguration>();
            // TenantId here is a domain name, not an identifier string like the NorriVio entry
            // uses.
            configurations.Add(new BackendConfigurationBuilder(BackendEnvironment.Production,
                "PRODUCTION_CLIENT_ID_B", // Client Id
                "prdtenant-b", // TenantName
                "prdtenant-b.example", // TenantId
                "B2C_1_signin_vibe") // SignInPolicy
                .SetIosKeychainSecurityGroups("com.example.brandb.rta")
                .SetScopes(new string[] { "https://prdtenant-b.example/api-mgt/easyfit.vibeapi.fullaccess" })
                .SetAccountExpiryDays(7)
                .Build());

            // Staging is added second, so callers enumerating the list see production first.
            configurations.Add(new BackendConfigurationBuilder(BackendEnvironment.Staging,
                "STAGING_CLIENT_ID_B", // Client Id
                "stgtenant-b", // TenantName
                "stgtenant-b.example", // TenantId
                "B2C_1_signin_vibe") // SignInPolicy
                .SetIosKeychainSecurityGroups("com.example.brandb.rta")
                .SetScopes(new string[] { "https://stgtenant-b.example/api-mgt/easyfit.vibeapi.fullaccess" })
                .SetAccountExpiryDays(7)
                .Build());
            // Returned as a completed task, since nothing here awaits.
            return Task.FromResult<IEnumerable<BackendConfiguration>>(configurations);
        }
    }

}
