using System;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.Utilities;
using Newtonsoft.Json;

namespace HearingApp.Services
{
    /// <summary>
    /// Settings of the components, kept as JSON in the shared preferences, so they survive a
    /// restart. An absent setting reads as the key's default.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
        private readonly ISharedPreference _sharedPreference;

        public ConfigurationService(ISharedPreference sharedPreference)
        {
            _sharedPreference = sharedPreference;
        }

        public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;

        public Task<T> GetConfiguration<T>(ConfigurationKey<T> key)
        {
            var json = _sharedPreference.GetString(key.Id);
            return Task.FromResult(string.IsNullOrEmpty(json) ? key.DefaultValue : JsonConvert.DeserializeObject<T>(json));
        }

        public Task SetConfiguration<T>(ConfigurationKey<T> key, T value)
        {
            _sharedPreference.SetString(key.Id, JsonConvert.SerializeObject(value));
            ConfigurationChanged?.Invoke(this, new ConfigurationChangedEventArgs(key.Id, value));
            return Task.CompletedTask;
        }
    }
}
