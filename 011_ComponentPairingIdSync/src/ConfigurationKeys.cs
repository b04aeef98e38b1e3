/*
 * Defines the typed keys under which pairing state is read and written through the configuration
 * service, each scoped to the same service name. Keys built here default to default(T), so an
 * unset flag reads false and an unset PairingId reads null. The backend environment key is the
 * ADB2CAuthorization one, so both components read the same setting.
 */
using Component.Contracts.Models;
using Component.PairingIdSync.Model;

namespace Component.PairingIdSync
{
    public static class ConfigurationKeys
    {
        private const string ServiceName = "IParingIdSyncService";
        private const string ServiceNameBackendConfiguration = "BackendConfiguration";

        private static ConfigurationKey<T> CreateConfigurationKey<T>(string configName)
        {
            return new ConfigurationKey<T>(ServiceName, configName, default(T));
        }

        public static readonly ConfigurationKey<bool> IsPairingIdGenerated =
            CreateConfigurationKey<bool>(nameof(IsPairingIdGenerated));
        
        public static readonly ConfigurationKey<bool> IsPairingIdSyncRequired =
            CreateConfigurationKey<bool>(nameof(IsPairingIdSyncRequired));
        
        public static readonly ConfigurationKey<PairingId> PairingId =
            CreateConfigurationKey<PairingId>(nameof(PairingId));
        
        public static readonly ConfigurationKey<string> BackendEnvironment =
            Component.ADB2CAuthorization.ConfigurationKeys.BackendEnvironment;
    }
}
