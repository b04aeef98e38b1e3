using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Core.Repositories;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.NormeVan;
using Microsoft.Extensions.DependencyInjection;

namespace Wellbeing.Tests
{
    internal class UiThread : IUiThreadService
    {
        public Task ExecuteOnUiThread(Action action) { action(); return Task.CompletedTask; }
    }

    internal class Texts : ILocalizationService
    {
        public string GetLocalizedString(string key) => key;
    }

    internal class Device : IDeviceInformationService, IDeviceConnectionService
    {
        public string Firmware;
        public bool IsSmallDevice() => false;
        public double GetDeviceMainDisplayDensity() => 1;
        public Task<DeviceInformation> GetDeviceInformation() => Task.FromResult(new DeviceInformation { HiFirmware = Firmware });
    }

    internal class Config : IConfigurationService
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;
        public Task<T> GetConfiguration<T>(ConfigurationKey<T> key) => Task.FromResult(Values.TryGetValue(key.Id, out var v) ? (T)v : key.DefaultValue);
        public Task SetConfiguration<T>(ConfigurationKey<T> key, T value)
        {
            Values[key.Id] = value;
            ConfigurationChanged?.Invoke(this, new ConfigurationChangedEventArgs(key.Id, value));
            return Task.CompletedTask;
        }
    }

    internal class Popups : IPopupNavigationService
    {
        public readonly List<string> Shown = new List<string>();
        public int Removed;
        public Task ShowPopupAsync(string viewPath, object viewModel = null, bool animate = true) { Shown.Add(viewPath); return Task.CompletedTask; }
        public Task RemovePopupAsync(bool animate = true) { Removed++; return Task.CompletedTask; }
        public Task RemoveAllPopupAsync(bool animate = true) { Removed++; return Task.CompletedTask; }
    }

    internal class Others : IDataTrackingService, IBleConnectionService, IApplicationLifecycle, INavigationService, IAlertService, IHearingSystemFeatureService, IHearingSystemFeature, IWellbeingDataService
    {
        public event EventHandler<LifecycleState> LifecycleStateChanged;
        public event EventHandler<FeatureStatusChangedEventArgs> StatusChanged;
        public event EventHandler<NewDataReceivedEventArgs> NewDataReceived;
        public FeatureStatus Status => FeatureStatus.Available;
        public Task TrackEvent(DataTrackingEvent dataTrackingEvent) => Task.CompletedTask;
        public void RegisterConnectionObserver(IConnectionStateObserver observer) { }
        public Task NavigateAsync(string path, INavigationParameters parameters = null) => Task.CompletedTask;
        public Task GoBackAsync() => Task.CompletedTask;
        public Task ShowActionAlert(IEnumerable<string> options, Action<string> onSelected, string title) => Task.CompletedTask;
        public Task<IHearingSystemFeature> GetHearingSystemFeature(string name) => Task.FromResult<IHearingSystemFeature>(this);
        public Task RefreshData() => Task.CompletedTask;
    }

    /// <summary>
    /// One container with the wellbeing view models over the fakes (Startup.ServiceProvider is static).
    /// </summary>
    internal static class Env
    {
        public static readonly Config Config = new Config();
        public static readonly Popups Popups = new Popups();
        public static readonly Device Device = new Device();
        public static readonly IServiceProvider Provider;

        static Env()
        {
            var others = new Others();
            var services = new ServiceCollection();
            services.AddSingleton<IUiThreadService>(new UiThread());
            services.AddSingleton<ILocalizationService>(new Texts());
            services.AddSingleton<IDeviceInformationService>(Device);
            services.AddSingleton<IDeviceConnectionService>(Device);
            services.AddSingleton<IConfigurationService>(Config);
            services.AddSingleton<IPopupNavigationService>(Popups);
            services.AddSingleton<IColorRepository>(new ColorRepository());
            services.AddSingleton<IDataTrackingService>(others);
            services.AddSingleton<IBleConnectionService>(others);
            services.AddSingleton<IApplicationLifecycle>(others);
            services.AddSingleton<INavigationService>(others);
            services.AddSingleton<IAlertService>(others);
            services.AddSingleton<IHearingSystemFeatureService>(others);
            services.AddSingleton<IWellbeingDataService>(others);
            Startup.ConfigureServices(services);
            Provider = services.BuildServiceProvider();
            Startup.Configure(Provider);
        }

        public static T Get<T>() => Provider.GetRequiredService<T>();
    }

    internal static class Wait
    {
        /// <summary>Waits until the condition holds, five seconds at most; the assertions after it tell if it never did.</summary>
        public static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; waited < 5000 && !condition(); waited += 10)
            {
                await Task.Delay(10);
            }
        }
    }
}
