/*
 * Wires the authorization component into dependency injection in two phases. ConfigureServices
 * registers the core component plus this component's pages, view models and services, all as
 * transient. Configure must run after the provider is built. It stores the provider for static
 * lookups such as ImageConstants, then maps view paths to pages for the active brand. The
 * UseAdb2CComponent extensions are thin entry points for these phases and must be called in the
 * same order.
 */
using Component.ADB2CAuthorization.Forms.View;
using Component.ADB2CAuthorization.ViewModel;
using Component.Command;
using Component.Contracts;
using System;
using Microsoft.Extensions.DependencyInjection;
using Component.ADB2CAuthorization.Service;
using Component.ADB2CAuthorization.Forms.Services;
using Component.Core;
using Component.ADB2CAuthorization.Model;
using IAlertService = Component.ADB2CAuthorization.Service.IAlertService;

namespace Component.ADB2CAuthorization.Forms
{
    public static class Startup
    {
        /// <summary>
        /// Null until Configure assigns it, so ImageConstants cannot resolve a brand before then.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; private set; }

        public static void ConfigureServices(IServiceCollection services)
        {
            StartUp.ConfigureServices(services);
            // Both brands' page types are registered, but RegisterViewPaths maps only the active
            // brand's pages to view paths.
            services.AddTransient<DialogAndPopupPage>();
            services.AddTransient<IntroductionPage>();
            services.AddTransient<View.NorriVio.IntroductionPage>();
            services.AddTransient<View.Vibe.NoInternetPage>();
            services.AddTransient<View.NorriVio.NoInternetPage>();
            services.AddTransient<NoInternetViewModel>();
            // Transient registration means each resolution builds a new instance.
            services.AddTransient<IAuthorizationService, AuthorizationService>();
            services.AddTransient<INetworkService, NetworkService>();
            services.AddTransient<IAlertService, AlertService>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
            StartUp.Configure(serviceProvider);
            // Assigned after the core Configure call, so ServiceProvider is still null while that
            // call runs.
            ServiceProvider = serviceProvider;
            RegisterViewPaths(serviceProvider);
        }

        private static void RegisterViewPaths(IServiceProvider serviceProvider)
        {
            var viewRepository = serviceProvider.GetService<IViewRepository>();
            // The dialogue page is registered for every brand, unlike the brand-specific pages
            // below.
            viewRepository.Register<DialogAndPopupPage>("Component.ADB2CAuthorization/view/dialogue");

            // Both brands register under the same view paths, so navigation code stays
            // brand-neutral. A brand that is neither Vibe nor NorriVio gets no introduction or
            // no-internet page registered.
            var brand = serviceProvider.GetService<IActiveBrandIdentifierProvider>().GetActiveBrand();
            if (brand == Model.BrandIdentifier.Vibe)
            {
                RegisterVibeViews(viewRepository);
            }

            if (brand == Model.BrandIdentifier.NorriVio)
            {
                RegisterNorriVioViews(viewRepository);
            }
        }

        private static void RegisterNorriVioViews(IViewRepository viewRepository)
        {
            viewRepository.Register<View.NorriVio.IntroductionPage>(Constants.IntroductionPageViewPath);
            viewRepository.Register<View.NorriVio.NoInternetPage>(Constants.NoInternetPageViewPath);
        }

        private static void RegisterVibeViews(IViewRepository viewRepository)
        {
            viewRepository.Register<IntroductionPage>(Constants.IntroductionPageViewPath);
            viewRepository.Register<View.Vibe.NoInternetPage>(Constants.NoInternetPageViewPath);
        }

        public static void UseAdb2CComponent(this IServiceCollection serviceCollection)
        {
            ConfigureServices(serviceCollection);
        }

        /// <summary>
        /// Needs a provider built from a collection that went through the overload above, since
        /// Configure resolves IViewRepository and the brand provider.
        /// </summary>
        public static void UseAdb2CComponent(this IServiceProvider serviceProvider)
        {
            Configure(serviceProvider);
        }
    }
}
