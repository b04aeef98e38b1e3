using System;

namespace Component.Contracts.Models
{
    /// <summary>
    /// A setting of a component: the service that owns it, its name and the value read when
    /// nothing is stored. Two keys with the same service and name are the same setting.
    /// </summary>
    public sealed class ConfigurationKey<T> : IEquatable<ConfigurationKey<T>>
    {
        public ConfigurationKey(string serviceName, string configName, T defaultValue = default(T))
        {
            ServiceName = serviceName;
            ConfigName = configName;
            DefaultValue = defaultValue;
        }

        public string ServiceName { get; }

        public string ConfigName { get; }

        /// <summary>
        /// "ServiceName:ConfigName", the path of the setting in an IConfiguration.
        /// </summary>
        public string Id => ServiceName + ":" + ConfigName;

        public T DefaultValue { get; }

        public bool Equals(ConfigurationKey<T> other)
        {
            return other != null && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ConfigurationKey<T>);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
