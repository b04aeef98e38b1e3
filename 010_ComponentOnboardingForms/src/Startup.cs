using System;
using Component.Contracts;
using Component.Onboarding.Forms.Views;
using Component.Onboarding.Forms.Views.Content;
using Component.Contracts.Models;
using Microsoft.Extensions.DependencyInjection;

namespace Component.Onboarding.Forms
{
    /// <summary>
    /// Startup.
    /// Contains functions to configure all services
    /// of the component registration.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Route keys under which the welcome and feature shells are registered with the view
        /// repository.
        /// </summary>
        private const string OnboardingWelcomePath = "/onboarding/welcome";
        private const string OnboardingWelcomeFeaturePath = "/onboarding/feature";

        /// <summary>
        /// Configures the services.
        /// </summary>
        /// <param name="services">Services.</param>
        public static void ConfigureServices(
            IServiceCollection services)
        {
            // Singletons: every resolution returns one shared page instance, so its state persists
            // between shows.
            services.AddSingleton<FeaturePageShell>();
            services.AddSingleton<WelcomePageShell>();
            // The onboarding content shown in the shells, at the routes of ComponentsViews.OnBoarding.
            services.AddTransient<IntroductionContentView>();
            services.AddTransient<WellbeingOnboardingView>();
            services.AddTransient<RemoteControlOnboardingView>();

            Component.Onboarding.Startup.ConfigureServices(services);
        }

        /// <summary>
        /// Configures the specified service provider.
        /// </summary>
        /// <param name="serviceProvider">Service provider.</param>
        public static void Configure(IServiceProvider serviceProvider)
        {
            Component.Onboarding.Startup.Configure(serviceProvider);

            // IViewRepository must be registered by now; GetService returns null otherwise and the
            // Register calls below would throw.
            var viewRepository = serviceProvider.GetService<IViewRepository>();
            viewRepository.Register<WelcomePageShell>(OnboardingWelcomePath);
            viewRepository.Register<FeaturePageShell>(OnboardingWelcomeFeaturePath);
            viewRepository.Register<IntroductionContentView>(ComponentsViews.OnBoarding.IntroductionPage);
            viewRepository.Register<WellbeingOnboardingView>(ComponentsViews.OnBoarding.WellbeingOnboarding);
            viewRepository.Register<RemoteControlOnboardingView>(ComponentsViews.OnBoarding.RemoteControlOnboarding);
        }
    }
}
