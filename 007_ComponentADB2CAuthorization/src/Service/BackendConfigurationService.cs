/*
 * Supplies the backend configurations for the currently active brand by passing the brand
 * identifier to BackendConfigurationFactory and returning the configurations of the set it
 * produces.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.BackendConfigs;
using Component.ADB2CAuthorization.Model;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.ADB2CAuthorization.Service
{
    public class BackendConfigurationService : IBackendConfigurationService
    {
        private readonly ILogger<BackendConfigurationService> _logger;
        private readonly IActiveBrandIdentifierProvider _activeBrandIdentifierProvider;

        public BackendConfigurationService(ILogger<BackendConfigurationService> logger, IActiveBrandIdentifierProvider activeBrandIdentifierProvider)
        {
            _logger = logger;
            _activeBrandIdentifierProvider = activeBrandIdentifierProvider;
        }

        /// <inheritdoc />
        public Task<IEnumerable<BackendConfiguration>> GetConfigs()
        {
            _logger.LogInformation($"Getting active brand : {_activeBrandIdentifierProvider.GetActiveBrand()} configs");
            // The active brand is looked up on every call rather than stored, so each request
            // reflects whatever brand the provider reports at that moment.
            var backendConfigurations = BackendConfigurationFactory.GetActiveBrandBackendConfigurations(_activeBrandIdentifierProvider
                .GetActiveBrand());

            return backendConfigurations.GetConfigs();
        }
    }
}
