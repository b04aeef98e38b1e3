using System;
using Component.ADB2CAuthorization.Model;
using Component.Contracts.Models;

namespace Component.ADB2CAuthorization
{
    /// <summary>
    /// Constant string properties for configuration of this Component.
    /// </summary>
    public static class ConfigurationKeys
    {
        /// <summary>
        /// Service Name
        /// </summary>
        private const string ServiceName = "Component.ADB2CAuthorization";

        /// <summary>
        /// Creates the configuration key for the specified configuration name.
        /// </summary>
        /// <typeparam name="T">Configuration value type.</typeparam>
        /// <param name="configName">Configuration name.</param>
        /// <returns>Returns an instance of <see cref="ConfigurationKey{T}" /> for the specified configuration name.</returns>
        private static ConfigurationKey<T> CreateConfigurationKey<T>(string configName)
        {
            // Keys made here live under this component's service name and default to default(T).
            return new ConfigurationKey<T>(ServiceName, configName, default(T));
        }

        /// <summary>
        /// Service Name
        /// </summary>
        private const string ServiceNameBackendConfiguration = "BackendConfiguration";

        /// <summary>
        /// Both backend keys share the BackendConfiguration group rather than this component's
        /// name, and both default to null. BackendEnvironment holds the environment as text, and
        /// BackendConfiguration holds the full selected object.
        /// </summary>
        public static readonly ConfigurationKey<string> BackendEnvironment = new ConfigurationKey<string>(ServiceNameBackendConfiguration, "BackendEnvironment", null);

        /// <summary>
        /// The user selected backend config
        /// </summary>
        public static readonly ConfigurationKey<BackendConfiguration> BackendConfiguration = new ConfigurationKey<BackendConfiguration>(ServiceNameBackendConfiguration, "BackendConfiguration", null);

        /// <summary>
        /// The adb2c user account id
        /// </summary>
        public static readonly ConfigurationKey<string> Adb2CUserAccountId = CreateConfigurationKey<string>(nameof(Adb2CUserAccountId));

        /// <summary>
        /// The date when user last logged in
        /// </summary>
        public static readonly ConfigurationKey<DateTime> Adb2CUserSignedInDate = CreateConfigurationKey<DateTime>(nameof(Adb2CUserSignedInDate));
    }
}
