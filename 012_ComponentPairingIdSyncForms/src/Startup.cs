using Component.Contracts;
using Component.PairingIdSync.Forms.Services;
using Component.PairingIdSync.Forms.View;
using Component.PairingIdSync.Services;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Component.PairingIdSync.Forms
{
    /// <summary>
    /// Entry point for the PairingIdSync.Forms component.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Set by Configure; stays null until then, which TranslateExtension depends on.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Configures services for nessesary functionality.
        /// </summary>
        /// <param name="services">Service collection</param>
        public static void ConfigureServices(IServiceCollection services)
        {
            // The base component's services are registered first, and this component's
            // registrations follow them.
            PairingIdSync.Startup.ConfigureServices(services);
           
            services.AddTransient<DialogAndPopupPage>();
            services.AddTransient<ActivityLoaderPage>();


            services.AddTransient<IPairingIdSyncService, PairingIdSyncService>();

            services.AddTransient<INetworkService, NetworkService>();
        }

        /// <summary>
        /// Configures the pairingIdSync.Library.
        /// Needs to be called after the host is built to ensure IViewRepository has been initialized.
        /// </summary>
        /// <param name="serviceProvider">Service provider injected from the entry point of your Android, iOS or UWP project</param>
        public static void Configure(IServiceProvider serviceProvider)
        {
            // ServiceProvider must be assigned before any XAML using TranslateExtension is
            // inflated.
            ServiceProvider = serviceProvider;
            var viewRepo = serviceProvider.GetService<IViewRepository>();

            // These route keys are what the dialog and loader services navigate to, so renaming
            // them breaks those pages.
            viewRepo.Register<DialogAndPopupPage>("view/dialogue");
            viewRepo.Register<ActivityLoaderPage>("view/activityLoader");
        }

        /// <summary>
        /// Configures the main project to use the PairingIdSync component
        /// </summary>
        public static void UsePairingIdSyncComponent(this IServiceCollection serviceCollection) => ConfigureServices(serviceCollection);
        /// <summary>
        /// Call on the built provider, after the collection overload has registered the services.
        /// </summary>
        public static void UsePairingIdSyncComponent(this IServiceProvider serviceProvider) => Configure(serviceProvider);
    }
}
