/*
 * Reads configuration values from an IConfiguration by each key's Id. Each lookup is wrapped in an
 * already completed task. When the Id has no value, the key's DefaultValue is returned.
 */
using Component.Contracts;
using Component.Contracts.Models;
using Microsoft.Extensions.Configuration;
using System;
using System.Threading.Tasks;

namespace Component.Core
{
    public class ReadonlyConfigurationService : IConfigurationService
    {
        private readonly IConfiguration _configuration;
        public ReadonlyConfigurationService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;

        public Task<T> GetConfiguration<T>(ConfigurationKey<T> key)
        {
            return Task.FromResult(_configuration.GetValue(key.Id, key.DefaultValue));
        }

        /// <summary>
        /// Writes are ignored: the value is dropped and a completed task is returned. This class
        /// never raises ConfigurationChanged.
        /// </summary>
        public Task SetConfiguration<T>(ConfigurationKey<T> key, T value)
        {
            return Task.CompletedTask;
        }
    }
}
