/*
 * Registers this component's services with the dependency injection container, all as transient,
 * so every resolution builds a new instance.
 */
using Component.PairingIdSync.Services;
using Component.PairingIdSync.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;

namespace Component.PairingIdSync
{
    public static class Startup
    {
        public static void ConfigureServices(IServiceCollection services)
        {
            // Each ErrorDialogService thus receives its own dialog view model rather than sharing
            // one across the app.
            services.AddTransient<DialogAndPopUpPageViewModel>();
            
            services.AddTransient<HttpClient>();
            services.AddTransient<IHttpClient, HttpClientDecorator>();
            
            services.AddTransient<IErrorDialogService, ErrorDialogService>();
            
            services.AddTransient<IActivityLoaderDialogService, ActivityLoaderDialogService>();
            
            services.AddTransient<IPairingIdWebService, PairingIdWebService>();
        }
    }
}
