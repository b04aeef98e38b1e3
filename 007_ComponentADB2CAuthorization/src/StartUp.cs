/*
 * Registers this component's services and view models with the dependency-injection container. It
 * also keeps the built provider in a static property for code without injection, such as
 * Constants.BrandName. ConfigureServices must run before the provider is built, and Configure
 * afterwards.
 */
using System;
using Component.ADB2CAuthorization.Service;
using Component.ADB2CAuthorization.ViewModel;
using Component.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Component.ADB2CAuthorization
{
    public static class StartUp
    {
        public static IServiceProvider ServiceProvider { get; set; }

        public static void ConfigureServices(IServiceCollection services)
        {
            services.AddTransient<IErrorDialogService, ErrorDialogService>();
            services.AddTransient<IUserdataService, UserDataService>();
            services.AddTransient<IBackendConfigurationService, BackendConfigurationService>();
            services.AddTransient<IActiveBackendConfigurationService, ActiveBackendConfigurationService>();
            services.AddTransient<DialogAndPopUpPageViewModel>();
            services.AddTransient<ViewModel.IntroductionViewModel>();
            services.AddTransient<ViewModel.NorriVio.IntroductionViewModel>();
            // As a singleton, AuthenticationService keeps the transient
            // IActiveBackendConfigurationService and logger instances it was created with for the
            // life of the provider.
            services.AddSingleton<IAuthenticationService, AuthenticationService>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }
    }
}
