/*
 * Supplies the NorriVio brand's backend settings as a single staging entry. The entry is built
 * through BackendConfigurationBuilder without SetAccountExpiryDays, so it keeps the builder's
 * 10000-day default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;

namespace Component.ADB2CAuthorization.BackendConfigs
{
    public class NorriVioBackendConfiguration : IBackendConfigurationService
    {
        public Task<IEnumerable<BackendConfiguration>> GetConfigs()
        {
            List<BackendConfiguration> configurations = new List<BackendConfiguration>()
            {
                new BackendConfigurationBuilder(BackendEnvironment.Staging,
                    "STAGING_CLIENT_ID_A", // ClientId
                    "stgtenant-a", // TenantName
                    "STAGING_TENANT_ID_A", // TenantId
                    "B2C_1_signin_norrivio") // SignInPolicy
                    .SetIosKeychainSecurityGroups("com.norrivio.rta")
                    .SetScopes(new string[] {
                        "https://stgtenant-a.example/api-mgt/easyfit.api.fullaccess",
                        "https://stgtenant-a.example/api-mgt/easyfit.vibeapi.fullaccess"
                    } )
                    .Build()
            };
            // The list is built synchronously, and Task.FromResult wraps it as an already
            // completed task to fit the asynchronous interface. There is no production entry here.
            return Task.FromResult<IEnumerable<BackendConfiguration>>(configurations);
        }
    }
}
