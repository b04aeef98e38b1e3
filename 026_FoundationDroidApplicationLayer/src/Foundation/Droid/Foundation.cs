/*
 * Connects the Android platform layer to the shared foundation. Init sets the configuration's
 * operating system to Android, runs the shared FoundationBase setup, and then registers the
 * Android implementations of timer, preferences, connectivity, HTTP handler, permissions,
 * notifications, file storage, diagnostics, output and application utilities.
 * RegisterRuntimeInformation runs last. It builds the environment info from the OS release string
 * and registers one provider object under both its concrete type and its interface. The internal
 * overload performs the same registrations but takes no configuration, so it never sets the
 * operating system.
 */
using Foundation.Core;
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.BusinessLayer.Utilities;
using Foundation.Droid.ApplicationLayer.Logger;
using Foundation.Droid.ApplicationLayer.Manager;
using Foundation.Droid.ApplicationLayer.Utilities;

namespace Foundation.Droid
{
    public static class Foundation
    {
        /// <summary>
        /// Initialize foundation components.
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator,
            FoundationBootstrapperConfiguration configuration)
        {
            // This is set before FoundationBase.Init, so the shared setup sees Android in the
            // configuration it receives.
            configuration.OperatingSystem = OperatingSystem.Android;
            FoundationBase.Init(serviceCollection, basicLocator, configuration);

            RegisterDependencies(serviceCollection);
        }

        private static void RegisterDependencies(IBasicServiceCollection serviceCollection)
        {
            // ITimer and IHttpMessageHandlerService use plain Register, while the other services
            // below use RegisterSingleton; each Timer keeps its own callback and running flag.
            serviceCollection.Register<ITimer, ApplicationLayer.Utilities.Timer>();
            serviceCollection.RegisterSingleton<ISharedPreference, ApplicationLayer.Utilities.SharedPreference>();

            serviceCollection.RegisterSingleton<IConnectivityManager, ApplicationLayer.Manager.ConnectivityManager>();
            serviceCollection.Register<IHttpMessageHandlerService, HttpMessageHandlerService>();

            serviceCollection.RegisterSingleton<IPermissionManager, PermissionManager>();

            serviceCollection.RegisterSingleton<ILocalNotificationManager, DroidLocalNotificationManager>();

            serviceCollection.RegisterSingleton<IFileStorageService, FileStorageService>();
            
            serviceCollection.RegisterSingleton<IDiagnosticService, DiagnosticService>();

            serviceCollection.RegisterSingleton<IOutput, Output>();
            // ApplicationUtils is registered as a singleton, and the base type
            // ApplicationUtilsBase is passed along with it.
            serviceCollection.RegisterManySingleton<ApplicationUtils>(typeof(ApplicationUtilsBase));

            RegisterRuntimeInformation(serviceCollection);
        }

        private static void RegisterRuntimeInformation(IBasicServiceCollection serviceCollection)
        {
            var environmentInfoProvider = new EnvironmentInfoProvider();
            // Release can be null, and then "0.0" is used.
            var version = Android.OS.Build.VERSION.Release ?? "0.0";

            // Some android version have no second(minor) version number. e.g. 12 instead of 12.0. 
            // Therefore, check if this is the case and add ".0".
            if (!version.Contains('.'))
            {
                // System.Version needs at least a major and a minor part, so "12" alone would
                // throw; "12" becomes "12.0", while "13.1" is left as is.
                version += ".0";
            }

            var environmentInfo = new EnvironmentInfo
            {
                OperationSystem = OperatingSystem.Android,
                Version = new System.Version(version)
            };

            environmentInfoProvider.EnvironmentInformation = environmentInfo;
            // The same object is registered twice, so resolving either the concrete type or
            // IEnvironmentInfoProvider yields this one instance.
            serviceCollection.RegisterInstance(environmentInfoProvider);
            serviceCollection.RegisterInstance((IEnvironmentInfoProvider)environmentInfoProvider);
        }

        /// <summary>
        /// This overload never sets configuration.OperatingSystem.
        /// </summary>
        internal static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            FoundationBase.Init(serviceCollection, basicLocator);

            RegisterDependencies(serviceCollection);
        }
    }
}
