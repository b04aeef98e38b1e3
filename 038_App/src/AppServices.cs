using System;
using Component.ADB2CAuthorization;
using Component.ADB2CAuthorization.Forms;
using Component.Contracts;
using Stubs.SignIn;
using Component.Core.Repositories;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Ui.Navigation;
using FoundationUI.Core.Views.MainDrawer;
using Component.Wellbeing.NormeVan.Forms.Views;
using HearingApp.Debug;
using HearingApp.Services;
using Microsoft.Extensions.DependencyInjection;

namespace HearingApp
{
    /// <summary>
    /// The program's own registrations: the services that the components resolve and nothing in
    /// them implements, the drawer and the debug list.
    /// </summary>
    public static class AppServices
    {
        public const string DebugViewRoute = "/wellbeing.deviceinteraction/debug-view";

        public static void ConfigureServices(IServiceCollection services, ILocator locator)
        {
            services.AddSingleton<IViewRepository, ViewRepository>();
            services.AddSingleton<INavigationService, RouteNavigationService>();
            services.AddSingleton<IPopupNavigationService, PopupNavigationService>();
            services.AddSingleton<IConfigurationService, ConfigurationService>();
            services.AddSingleton<ILocalizationService, LocalizationService>();
            services.AddSingleton<IColorRepository, ColorRepository>();
            services.AddSingleton<IAlertService, AlertService>();
            services.AddSingleton<IUiThreadService, UiThreadService>();
            services.AddSingleton<IDataTrackingService, DataTrackingService>();
            services.AddSingleton<ApplicationLifecycle>();
            services.AddSingleton<IApplicationLifecycle>(sp => sp.GetRequiredService<ApplicationLifecycle>());

            // What the sign-in and pairing components are handed by the program.
            services.AddSingleton<NetworkService>();
            services.AddSingleton<Component.ADB2CAuthorization.Service.INetworkService>(sp => sp.GetRequiredService<NetworkService>());
            services.AddSingleton<Component.PairingIdSync.Services.INetworkService>(sp => sp.GetRequiredService<NetworkService>());
            services.AddSingleton<IActiveBrandIdentifierProvider, ActiveBrandIdentifierProvider>();
            services.AddSingleton<IUIContextProvider, UIContextProvider>();
            services.AddSingleton<IAuthenticationService, StandInAuthenticationService>();

            // What the wellbeing screens ask of the phone and the hearing system.
            services.AddSingleton<IBleConnectionService, BleConnectionService>();
            services.AddSingleton<IDeviceConnectionService, DeviceConnectionService>();
            services.AddSingleton<IHearingSystemFeatureService, HearingSystemFeatureService>();
            services.AddSingleton<IDeviceInformationService, DeviceInformationService>();
            services.AddSingleton<VideoCall.Core.Services.IVideoCallAdapter, VideoCallAdapter>();
            services.AddSingleton<WellbeingPacketReader>();

            services.AddSingleton<MainDrawerPageViewModel>();
            services.AddSingleton<MainMenuItemViewModel>();
            services.AddSingleton<DebugListViewModel>();
            services.AddTransient(sp => new DebugListPage { BindingContext = sp.GetRequiredService<DebugListViewModel>() });

            void OnLocatorIsInitialized(IBasicLocator basicLocator)
            {
                locator.UnregisterFromLocatorIsInitialized(OnLocatorIsInitialized);
                basicLocator.Resolve<INavigationMappingsService>().RegisterMappings(new[]
                {
                    NavigationMapping<Type, Type>.FromTypes(typeof(DebugListViewModel), typeof(DebugListPage)),
                    NavigationMapping<Type, Type>.FromTypes(typeof(MainMenuItemViewModel), typeof(MainMenuPage))
                });
            }

            locator.RegisterOnLocatorIsInitialized(OnLocatorIsInitialized);
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
            if (!string.IsNullOrEmpty(AppSettings.BackendUrl))
            {
                Component.PairingIdSync.Config.ProductionBaseUrl = AppSettings.BackendUrl;
                Component.PairingIdSync.Config.StagingBaseUrl = AppSettings.BackendUrl;
            }

            if (!string.IsNullOrEmpty(AppSettings.StagingBackendUrl))
            {
                Component.PairingIdSync.Config.StagingBaseUrl = AppSettings.StagingBackendUrl;
            }

            serviceProvider.GetRequiredService<IViewRepository>().Register<DebugListPage>(DebugViewRoute);
            FirstRun.RegisterOnboarding(serviceProvider.GetRequiredService<IOnboardingService>()).Wait();
            serviceProvider.GetRequiredService<WellbeingPacketReader>();
        }
    }
}
