using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;

namespace Component.Tests
{
    /// <summary>Keeps settings in memory (the program's service keeps them in preferences).</summary>
    internal class MemoryConfigurationService : IConfigurationService
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;

        public Task<T> GetConfiguration<T>(ConfigurationKey<T> key) =>
            Task.FromResult(Values.TryGetValue(key.Id, out var v) ? (T)v : key.DefaultValue);

        public Task SetConfiguration<T>(ConfigurationKey<T> key, T value)
        {
            Values[key.Id] = value;
            ConfigurationChanged?.Invoke(this, new ConfigurationChangedEventArgs(key.Id, value));
            return Task.CompletedTask;
        }
    }

    /// <summary>Records popup calls by path.</summary>
    internal class RecordingPopups : IPopupNavigationService
    {
        public readonly List<string> Calls = new List<string>();

        public Task ShowPopupAsync(string viewPath, object viewModel = null, bool animate = true)
        {
            Calls.Add("show " + viewPath);
            return Task.CompletedTask;
        }

        public Task RemovePopupAsync(bool animate = true)
        {
            Calls.Add("remove");
            return Task.CompletedTask;
        }

        public Task RemoveAllPopupAsync(bool animate = true)
        {
            Calls.Add("removeAll");
            return Task.CompletedTask;
        }
    }

    /// <summary>Creates views by type per path, a new one on each retrieval.</summary>
    internal class SimpleViewRepository : IViewRepository
    {
        private readonly Dictionary<string, Type> _views = new Dictionary<string, Type>();
        private readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();

        public void Register<TView>(string path) => _views[path] = typeof(TView);

        public Task<T> Retrieve<T>(string path)
        {
            if (!_singletons.TryGetValue(path, out var view) && path != null && _views.ContainsKey(path))
            {
                view = Activator.CreateInstance(_views[path]);
                if (view is Rg.Plugins.Popup.Pages.PopupPage) _singletons[path] = view;
            }

            return Task.FromResult((T)view);
        }
    }

    internal class KeyLocalization : ILocalizationService
    {
        public string GetLocalizedString(string key) => key;
    }
}
