/*
 * Registers the wellbeing view models with the Microsoft dependency-injection container and keeps
 * the built provider in a static property for later lookups. ConfigureServices runs on the
 * collection before the provider is built, and Configure then stores that provider; until
 * Configure is called, ServiceProvider is null. Dashboards, menus, tile and history contents and
 * the info popup are singletons, so every resolution returns the same instance. Error, banner,
 * tile, history and target-settings view models are transient, so each resolution makes a new one.
 */
namespace Component.Wellbeing.NormeVan
{
    using Microsoft.Extensions.DependencyInjection;
    using Component.Wellbeing.NormeVan.ViewModel;
    using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
    using Component.Wellbeing.NormeVan.ViewModel.Menu;
    using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
    using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
    using Component.Wellbeing.NormeVan.ViewModel.StepCounter;
    using System;

    public static class Startup
    {
        /// <summary>
        /// The setter is public, so any code can replace the provider that later lookups use.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; set; }

        public static void Configure(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }

        public static void ConfigureServices(IServiceCollection services)
        {
            // Singletons live as long as the container, so state held by these view models carries
            // over between uses.
            services.AddSingleton<PhysicalActivityDashboardViewModel>();
            services.AddSingleton<SocialActivityDashboardViewModel>();
            services.AddSingleton<HearingActivityDashboardViewModel>();
            services.AddSingleton<StepCounterDashboardViewModel>();
            services.AddSingleton<MainMenuViewModel>();
            services.AddSingleton<ProgressBarViewModel>();

            services.AddSingleton<ModerateMovementTileContentViewModel>();
            services.AddSingleton<FastMovementTileContentViewModel>();
            services.AddSingleton<HearingActivityTileContentViewModel>();
            services.AddSingleton<SocialActivityTileContentViewModel>();

            services.AddSingleton<MovementMenuTileViewModel>();
            services.AddSingleton<SocialMenuTileViewModel>();
            services.AddSingleton<StepCounterMenuTileViewModel>();
            services.AddSingleton<HearingActivityMenuTileViewModel>();
            services.AddSingleton<StepCounterTileContentViewModel>();

            services.AddSingleton<PhysicalActivityHistoryContentViewModel>();
            services.AddSingleton<SocialActivityHistoryContentViewModel>();
            services.AddSingleton<HearingActivityHistoryContentViewModel>();
            services.AddSingleton<StepCounterHistoryContentViewModel>();

            // Error popup, error, banner, tile and history view models are transient, so every
            // dashboard gets its own ErrorViewModel and HistoryViewModel instead of sharing one.
            // One info popup view model, shared by all tiles and the popup: the tapped tile sets
            // its TileType just before the popup shows it.
            services.AddSingleton<InfoPopupViewModel>();
            services.AddTransient<ErrorPopupViewModel>();

            services.AddTransient<ErrorViewModel>();
            services.AddTransient<InfoBannerViewModel>();
            services.AddTransient<TileViewModel>();
            // A singleton dashboard that takes a transient ErrorViewModel or HistoryViewModel
            // keeps the instance it received at construction, because the dashboard itself is
            // built only once.
            services.AddTransient<HistoryViewModel>();

            // Target settings
            services.AddTransient<ActivityTargetSettingsViewModel>();
            // Being transient, each resolved target-settings view model starts with fresh state.
            services.AddTransient<StepTargetSettingViewModel>();

            services.AddTransient<ActivityTargetSettingsPopupViewModel>();
            services.AddTransient<StepTargetSettingsPopupViewModel>();
        }
    }
}
