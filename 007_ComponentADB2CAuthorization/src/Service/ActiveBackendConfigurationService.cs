/*
 * Resolves which backend configuration is in effect. A configuration the user saved through the
 * configuration service wins; otherwise the first entry of the brand's configuration list is used.
 * Activating a configuration stores the whole object and its Environment name under two separate
 * keys.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.ADB2CAuthorization.Service
{
    public class ActiveBackendConfigurationService : IActiveBackendConfigurationService
    {
        private readonly ILogger<ActiveBackendConfigurationService> _logger;
        private readonly IBackendConfigurationService _backendConfigurationService;
        private readonly IConfigurationService _configurationService;

        public ActiveBackendConfigurationService(ILogger<ActiveBackendConfigurationService> logger, IBackendConfigurationService backendConfigurationService, IConfigurationService configurationService)
        {
            _logger = logger;
            _backendConfigurationService = backendConfigurationService;
            _configurationService = configurationService;
        }

        /// <inheritdoc />
        public async Task<BackendConfiguration> GetActiveBackendConfiguration()
        {
            _logger.LogInformation("GetActiveBackendConfiguration-Started");
            var config = await _configurationService.GetConfiguration(ConfigurationKeys.BackendConfiguration);

            // A non-null stored value is returned without consulting the brand's configuration
            // list at all.
            if (config != null)
            {
                _logger.LogInformation("backend configs was saved in configurationservice hence returning saved backend config");
                return config;
            }

            var configs = await _backendConfigurationService.GetConfigs();

            _logger.LogInformation("backend configs was not saved in configurationservice hence returning default backend config");

            // Returns null when GetConfigs yields an empty sequence. The fallback is not saved, so
            // every call repeats this lookup until SetBackendConfigurationActive has stored a
            // value.
            return configs.FirstOrDefault();
        }

        /// <inheritdoc />
        public async Task SetBackendConfigurationActive(BackendConfiguration backendConfiguration)
        {
            // Both writes start before either is awaited, so their completion order is not fixed.
            // backendConfiguration.Environment is read while the arguments are built, which means
            // a null argument throws after the first write has already been started.
            await Task.WhenAll(
                _configurationService.SetConfiguration(ConfigurationKeys.BackendConfiguration, backendConfiguration),
                _configurationService.SetConfiguration(ConfigurationKeys.BackendEnvironment, backendConfiguration.Environment.ToString())
            );
        }
    }
}
