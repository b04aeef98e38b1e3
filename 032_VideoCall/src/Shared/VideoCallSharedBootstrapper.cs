/*
 * Registers the video call services and view model with the service collection. It also schedules
 * the view model to page navigation mapping for once the locator is initialized. The adapter is a
 * singleton, so its subscriptions to the shared call context are made once. The other types use
 * plain Register rather than RegisterSingleton.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Ui.Navigation;
using VideoCall.Core.Services;
using VideoCall.Core.ViewModels;
using VideoCall.Core.Views;
using VideoCall.IceLink;
using VideoCall.Services;

namespace VideoCall.Shared
{
    public class VideoCallSharedBootstrapper
    {
        public void RegisterVideoCallSharedClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            serviceCollection.RegisterSingleton<IIceLinkAdapter, IceLinkAdapter>();
            serviceCollection.Register<IIceLinkLicenseManager, IceLinkLicenseManager>();
            serviceCollection.Register<IceLinkVideoCallViewModel>();
            // IceLinkAdapter takes a LogProvider, so this registration supplies IceLinkLogProvider
            // to it.
            serviceCollection.Register<FM.IceLink.LogProvider, IceLinkLogProvider>();
            serviceCollection.Register<IPlatformPermissionService, PlatformPermissionService>();
            locator.RegisterOnLocatorIsInitialized(OnLocatorIsInitialized);
        }

        private void OnLocatorIsInitialized(IBasicLocator locator)
        {
            RegisterVideoCallSpecificNavigationMappings(locator);
            // The handler unregisters itself, so the mappings are registered only once even if
            // initialization is signalled again.
            locator.UnregisterFromLocatorIsInitialized(OnLocatorIsInitialized);
        }

        private static void RegisterVideoCallSpecificNavigationMappings(IBasicLocator locator)
        {
            var navigationMappings = new HashSet<NavigationMapping<Type, Type>>
           {
              NavigationMapping<Type, Type>.FromTypes(typeof(IceLinkVideoCallViewModel), typeof(IceLinkVideoCallPage)),
           };

            // INavigationMappingsService is resolved here rather than at registration time because
            // the locator must be initialized first.
            var navigationMappingsService = locator.Resolve<INavigationMappingsService>();
            navigationMappingsService.RegisterMappings(navigationMappings);
        }
    }
}
