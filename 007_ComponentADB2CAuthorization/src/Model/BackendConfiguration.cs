/*
 * Holds one backend's identity settings. Only Environment is fixed at construction. Tenant,
 * client, policy, scopes, keychain group and expiry stay publicly settable so the builder can fill
 * them after creation.
 */
using System;

namespace Component.ADB2CAuthorization.Model
{
    public class BackendConfiguration
    {
        public BackendConfiguration(BackendEnvironment environment)
        {
            Environment = environment;
        }

        public BackendEnvironment Environment { get; private set; }
        public string TenantName { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string SignInPolicy { get; set; }
        public string[] Scopes { get; set; }      
        public string IosKeychainSecurityGroups { get; set; }
        public int AccountExpiryDays { get; set; }
    }
}
