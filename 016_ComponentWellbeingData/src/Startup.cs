using System;
using System.IO;
using Component.Contracts;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.Data.Services;
using Component.Wellbeing.Data.Views;
using Microsoft.Extensions.DependencyInjection;
using SQLite;

namespace Component.Wellbeing.Data
{
    /// <summary>
    /// Registers the wellbeing data layer: the package database, the calculation and IWellbeingDataService.
    /// </summary>
    public static class Startup
    {
        public const string DatabaseFileName = "wellbeing.db3";

        /// <summary>
        /// The database lies in the app's data folder unless another folder is given.
        /// </summary>
        public static void ConfigureServices(IServiceCollection services, string databaseFolder = null)
        {
            var databasePath = Path.Combine(databaseFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal), DatabaseFileName);
            services.AddSingleton(_ => new SQLiteConnection(databasePath));
            services.AddSingleton<IFitbitPackageRepository, FitbitPackageSqLiteRepository>();
            services.AddSingleton<IActivityCalculator, ActivityCalculator>();
            services.AddSingleton<IWellbeingDataService, WellbeingDataService>();
            services.AddTransient<FitbitPackagePage>();
        }

        /// <summary>
        /// Call after the provider is built: registers the packages page of the wellbeing debug menu.
        /// </summary>
        public static void Configure(IServiceProvider serviceProvider)
        {
            serviceProvider.GetService<IViewRepository>().Register<FitbitPackagePage>("/wellbeing.data/fitbitPackage");
        }
    }
}
