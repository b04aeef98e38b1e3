/*
 * Persists the signed-in B2C account id together with the UTC time it was saved. It also decides
 * whether that sign-in is older than the active backend's AccountExpiryDays. SaveAccountId writes
 * the id and then the timestamp, and IsAccountIdExpired compares that timestamp with now minus the
 * configured number of days.
 */
using System;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.ADB2CAuthorization.Service
{
    public class UserDataService : IUserdataService
    {
        private readonly IConfigurationService _configurationService;
        private readonly IActiveBackendConfigurationService _activeBackendConfigurationService;
        private readonly ILogger<UserDataService> _logger;

        public UserDataService(ILogger<UserDataService> logger ,IConfigurationService configurationService, IActiveBackendConfigurationService activeBackendConfigurationService)
        {
            _configurationService = configurationService;
            _activeBackendConfigurationService = activeBackendConfigurationService;
            _logger = logger;
            _logger.LogInformation("UserDataService:Constuctor - End");
        }

        /// <inheritdoc />
        public Task<string> GetAccountId()
        {
            _logger.LogInformation("UserDataService:GetAccountId - Getting account id");
            return _configurationService.GetConfiguration(ConfigurationKeys.Adb2CUserAccountId);
        }

        /// <inheritdoc />
        public async Task<bool> IsAccountIdExpired()
        {
            _logger.LogInformation($"Calling UserDataService:IsAccountIdExpired");
            var signedInDate =
                await _configurationService.GetConfiguration(ConfigurationKeys.Adb2CUserSignedInDate);
            var now = DateTime.UtcNow;
            // A sign-in counts as expired only when the saved time is strictly earlier than now
            // minus AccountExpiryDays. For example, with 30 days a sign-in saved 31 days ago is
            // expired and one saved 29 days ago is not. With 0 days, any earlier save counts as
            // expired.
            var isExpired =
                signedInDate < now.AddDays(-1 * await GetAccountExpiryDaysAsync());


            _logger.LogInformation($"Is account expired : {isExpired}");
            return isExpired;
        }


        /// <inheritdoc />
        public async Task SaveAccountId(string accountId)
        {
            _logger.LogInformation("UserDataService:SaveAccountId - Saving account id...");
            await _configurationService.SetConfiguration(ConfigurationKeys.Adb2CUserAccountId, accountId);
            // The timestamp is written after the id, and each write is awaited in turn, so every
            // save also refreshes the sign-in time.
            await _configurationService.SetConfiguration(ConfigurationKeys.Adb2CUserSignedInDate, DateTime.UtcNow);
            _logger.LogInformation("UserDataService:SaveAccountId - Account id saved");
        }

        /// <summary>
        /// The expiry is read from the active backend configuration on each check, so switching
        /// backend changes the expiry rule on the next check.
        /// </summary>
        private async Task<int> GetAccountExpiryDaysAsync()
        {
            var config = await _activeBackendConfigurationService.GetActiveBackendConfiguration();
            _logger.LogInformation($"Account expiry days configured: {config.AccountExpiryDays}");
            return config.AccountExpiryDays;

        }
    }
}
