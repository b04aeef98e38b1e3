/*
 * Android-specific bootstrapper whose deprecated overrides send registration to Foundation.Init
 * and mark the configuration as Android before the base class initializes the layer. The
 * single-locator overload wraps the locator in an adapter so that one object serves as both the
 * service collection and the locator. It then hands both to the two-argument overload.
 */
using System;
using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Droid.ApplicationLayer.Manager;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace Foundation.Droid.ApplicationLayer.Bootstrapper
{
	public class FoundationBootstrapper : FoundationBootstrapperBase
    {
        [Obsolete("Please use Foundation.Droid.Foundation.Init(IBasicServiceCollection, IBasicLocator, FoundationBootstrapperConfiguration) instead.", false)]
        public override void RegisterFoundationClasses(ILocator locator)
        {
            RegisterFoundationClasses(new LocatorBasicServiceCollectionAdapter(locator), locator);
        }

        [Obsolete("Please use Foundation.Droid.Foundation.Init(IBasicServiceCollection, IBasicLocator, FoundationBootstrapperConfiguration) instead.", false)]
        public override void RegisterFoundationClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            Foundation.Init(serviceCollection, locator);
        }

        [Obsolete("Please use Foundation.Droid.Foundation.Init(IBasicServiceCollection, IBasicLocator, FoundationBootstrapperConfiguration) instead.", false)]
        public override void InitializeFoundationLayer(FoundationBootstrapperConfiguration configuration)
        {
            // This is set before the base call, so base initialization already sees Android as the
            // operating system.
            configuration.OperatingSystem = OperatingSystem.Android;
            base.InitializeFoundationLayer (configuration);
        }
    }
}
