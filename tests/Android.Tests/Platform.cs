using System;
using System.IO;
using System.Linq;
using Acoustic.Core.BusinessLayer.Bootstrapper;
using Acoustic.Core.Models;
using Android.Content.PM;
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Android.Tests
{
    /// <summary>The platform parts started as MainActivity starts them, once per test run.</summary>
    public static class Platform
    {
        private static readonly Lazy<Locator> Started = new Lazy<Locator>(Start);

        public static IBasicLocator Locator => Started.Value;

        public static TestActivity Activity => (TestActivity)AppData.ActivityContext;

        private static Locator Start()
        {
            Android.App.Application.DataFolder = Path.Combine(Path.GetTempPath(), "android-tests-" + Guid.NewGuid().ToString("N"));
            AppData.ApplicationContext = Android.App.Application.Context;
            AppData.ActivityContext = new TestActivity();
            AppData.AppIcon = 1;

            var locator = new Locator(new ServiceCollection());
            var services = new LocatorBasicServiceCollectionAdapter(locator);
            Foundation.Droid.Foundation.Init(services, locator, new FoundationBootstrapperConfiguration());
            Acoustic.Droid.Acoustic.Init(services, locator, new AcousticBootstrapperConfigurationArgs(OutputStream.Media));
            locator.Build();
            BasicLocator.CurrentBasic = locator;
            locator.RaiseLocatorIsInitialized();
            return locator;
        }
    }

    /// <summary>Forwards the permission answers to IPermissionManager, as MainActivity does.</summary>
    public class TestActivity : Android.App.Activity
    {
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            Platform.Locator.Resolve<IPermissionManager>().OnPermissionRequestResult(permissions, grantResults.Select(g => (int)g).ToArray());
        }
    }
}
