using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;

namespace Component.ADB2CAuthorization.BackendConfigs
{
    public static class BackendConfigurationFactory
    {
        /// <summary>
        /// Only NorriVio gets its own configuration; every other brand, including any added to the
        /// enum later, falls back to Vibe.
        /// </summary>
        public static IBackendConfigurationService GetActiveBrandBackendConfigurations(BrandIdentifier brandIdentifier)
        {
            if (brandIdentifier == BrandIdentifier.NorriVio)
            {
                return new NorriVioBackendConfiguration();
            }
            else
            {
                return new VibeBackendConfiguration();
            }
        }
    }
}
