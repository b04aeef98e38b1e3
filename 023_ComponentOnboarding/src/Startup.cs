/*
 * Registers OnboardingService as the single shared IOnboardingService and keeps the built service
 * provider in a static property, which stays null until Configure runs.
 */
using System;
using Component.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace Component.Onboarding
{
    public static class Startup
    {
        public static IServiceProvider ServiceProvider { get; private set; }

        public static void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<IOnboardingService, OnboardingService>();
        }

        public static void Configure(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
        }
    }
}
