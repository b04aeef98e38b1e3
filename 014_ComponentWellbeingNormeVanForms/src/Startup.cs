using System;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Forms.Resources;
using Component.Wellbeing.NormeVan.Forms.Views;
using Component.Wellbeing.NormeVan.Forms.Views.HearingActivity;
using Component.Wellbeing.NormeVan.Forms.Views.PhysicalActivity;
using Component.Wellbeing.NormeVan.Forms.Views.SocialActivity;
using Component.Wellbeing.NormeVan.Forms.Views.StepCounter;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms
{
    /// <summary>
    /// Entry point of the wellbeing screens: registers the pages and popups under the routes the
    /// view models navigate to.
    /// </summary>
    public static class Startup
    {
        public const string MainMenuRoute = "/wellbeing.normevan/mainmenu";

        /// <summary>
        /// Set by Configure; TranslateExtension resolves the localization service through it.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Registers the view models (Component.Wellbeing.NormeVan) and the views.
        /// </summary>
        public static void ConfigureServices(IServiceCollection services)
        {
            NormeVan.Startup.ConfigureServices(services);

            services.AddTransient<MainMenu>();
            services.AddTransient<MainMenuPage>();
            services.AddTransient<PhysicalActivityDashboard>();
            services.AddTransient<SocialActivityDashboard>();
            services.AddTransient<HearingActivityDashboard>();
            services.AddTransient<StepCounterDashboard>();
            services.AddTransient<InfoPopup>();
            services.AddTransient<TargetSettingsPopup>();
            services.AddTransient<PopupHost<InfoPopup>>();
            services.AddTransient<PopupHost<TargetSettingsPopup>>();
            services.AddTransient<ErrorPopupPage>();
        }

        /// <summary>
        /// Call after the provider is built (IViewRepository must be there).
        /// </summary>
        public static void Configure(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            NormeVan.Startup.Configure(serviceProvider);

            var viewRepository = ServiceProviderServiceExtensions.GetService<IViewRepository>(serviceProvider);
            viewRepository.Register<MainMenuPage>(MainMenuRoute);
            viewRepository.Register<PhysicalActivityDashboard>("/wellbeing.normevan/physicalactivity");
            viewRepository.Register<SocialActivityDashboard>("/wellbeing.normevan/socialactivity");
            viewRepository.Register<HearingActivityDashboard>("/wellbeing.normevan/hearingactivity");
            viewRepository.Register<StepCounterDashboard>("/wellbeing.normevan/stepcounter");
            viewRepository.Register<PopupHost<InfoPopup>>("/wellbeing.normevan/popup");
            viewRepository.Register<PopupHost<TargetSettingsPopup>>("/wellbeing.normevan/targetsettings");
            viewRepository.Register<ErrorPopupPage>("/wellbeing.normevan/normevanpopup");
        }

        /// <summary>
        /// Merges the wellbeing styles into the given resources (the application's), with the
        /// small-device variant on top when the device is small.
        /// </summary>
        public static void AddResources(ResourceDictionary resources)
        {
            resources.MergedDictionaries.Add(new NormeVanResourceDictionary());
            if (ServiceProvider != null && ServiceProviderServiceExtensions.GetService<IDeviceInformationService>(ServiceProvider)?.IsSmallDevice() == true)
            {
                resources.MergedDictionaries.Add(new NormeVanResourceDictionarySmallDevice());
            }
        }
    }
}
