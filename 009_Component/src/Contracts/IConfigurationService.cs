using System;
using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    /// <summary>
    /// Settings of the components, each read and written through its typed key.
    /// </summary>
    public interface IConfigurationService
    {
        /// <summary>
        /// Raised after a value was written.
        /// </summary>
        event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// The stored value, or the key's default when nothing is stored.
        /// </summary>
        Task<T> GetConfiguration<T>(ConfigurationKey<T> key);

        Task SetConfiguration<T>(ConfigurationKey<T> key, T value);
    }
}
