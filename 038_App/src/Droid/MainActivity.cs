using System;
using System.Linq;
using Android.App;
using Android.OS;
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger.AppCenter;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.Ui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Xamarin.Forms.Platform.Android;

namespace HearingApp.Droid
{
    /// <summary>
    /// What Android starts: builds the one container of the app from every part, then loads the
    /// Forms app.
    /// </summary>
    [Activity(Label = "Hearing", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>The app's launcher icon (the drawable resource id).</summary>
        public const int AppIconResource = 0x7f020000;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppData.ApplicationContext = ApplicationContext;
            AppData.ActivityContext = this;
            AppData.AppIcon = AppIconResource;

            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            var services = new ServiceCollection();
            var locator = new Locator(services);
            var serviceCollection = new LocatorBasicServiceCollectionAdapter(locator);

            ConfigureServices(services, serviceCollection, locator);

            var serviceProvider = locator.Build();
            BasicLocator.CurrentBasic = locator;
            locator.Resolve<IAppCenterTracker>().StartAppCenter(AppSettings.AppCenterSecret);
            locator.RaiseLocatorIsInitialized();
            Configure(serviceProvider);

            LoadApplication(new App());
        }

        private static void ConfigureServices(IServiceCollection services, IBasicServiceCollection serviceCollection, ILocator locator)
        {
            global::Foundation.Droid.Foundation.Init(serviceCollection, locator, new FoundationBootstrapperConfiguration());
            global::Foundation.Core.AppCenter.AppCenter.Init(serviceCollection, locator);
            FoundationCoreUi.Init(serviceCollection, locator);
            global::Foundation.Core.BusinessLayer.HiCommands.HiCommandsRegistration.Init(serviceCollection);
            Fapi.Core.Fapi.Init(serviceCollection, locator);
            Fapi.Ui.FapiUi.Init(serviceCollection, locator);
            BleWrapper.Core.BleWrapperCore.Init(serviceCollection);
            BleHearingAidAccess.BleHearingAidAccessBootstrapper.Init(serviceCollection);
            ActivityDetection.Droid.ActivityDetectionDroid.Init(serviceCollection);
            ActivityDetection.Ui.ActivityDetectionUi.Init(serviceCollection, locator);
            AudioRouting.UI.Bootstrapper.AudioRoutingUiBootstrapper.Create().RegisterAudioRoutingUiClasses(serviceCollection, locator);
            FapiProtocol.Droid.FapiProtocol.Init(serviceCollection);
            Acoustic.Droid.Acoustic.Init(serviceCollection, locator,
                new Acoustic.Core.BusinessLayer.Bootstrapper.AcousticBootstrapperConfigurationArgs(Acoustic.Core.Models.OutputStream.Media));
            QrCode.Core.QrCode.Init(serviceCollection);

            VideoCall.Core.VideoCallCore.Init(serviceCollection);
            new VideoCall.Shared.VideoCallSharedBootstrapper().RegisterVideoCallSharedClasses(serviceCollection, locator);
            new VideoCall.Droid.VideoCallDroidBootstrapper().RegisterVideoCallDroidClasses(serviceCollection);
            VideoCall.Ui.Bootstrapper.VideoCallUiBootstrapper.Create().RegisterVideoCallUiClasses(serviceCollection, locator);

            serviceCollection.Register<SignalRClient.IHubConnectionWrapperFactory, SignalRClient.HubConnectionWrapperFactory>();
            serviceCollection.RegisterInstance<SignalRClient.Contracts.IDelayedCallback>(new SignalRClient.DelayedCallback(TimeSpan.FromSeconds(30)));
            serviceCollection.RegisterSingleton<SignalRClient.Contracts.ISignalRClient, global::SignalRClient.SignalRClient>();

            // The components' logs go to the console, Android's log.
            services.AddLogging(builder => builder.AddConsole());
            Component.Onboarding.Forms.Startup.ConfigureServices(services);
            Component.ADB2CAuthorization.Forms.Startup.ConfigureServices(services);
            Component.PairingIdSync.Forms.Startup.ConfigureServices(services);
            Component.Wellbeing.Data.Startup.ConfigureServices(services, Application.DataFolder);
            Component.Wellbeing.NormeVan.Forms.Startup.ConfigureServices(services);
            Component.Wellbeing.NormeVan.Forms.Droid.Startup.Init();

            AppServices.ConfigureServices(services, locator);
        }

        private static void Configure(IServiceProvider serviceProvider)
        {
            AppServices.Configure(serviceProvider);
            Component.Onboarding.Forms.Startup.Configure(serviceProvider);
            Component.ADB2CAuthorization.Forms.Startup.Configure(serviceProvider);
            Component.PairingIdSync.Forms.Startup.Configure(serviceProvider);
            Component.Wellbeing.Data.Startup.Configure(serviceProvider);
            Component.Wellbeing.NormeVan.Forms.Startup.Configure(serviceProvider);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            BasicLocator.CurrentBasic.Resolve<IPermissionManager>()
                .OnPermissionRequestResult(permissions, grantResults.Select(result => (int)result).ToArray());
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
