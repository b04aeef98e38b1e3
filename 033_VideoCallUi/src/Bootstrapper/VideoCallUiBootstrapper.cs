/*
 * Registers two debug view models with the service collection, then waits until the locator is
 * initialized to add two debug menu entries and the view-model-to-page mappings that navigation
 * needs. The later steps resolve services from the locator, which the registration call itself
 * never does.
 */
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using System;
using System.Collections.Generic;
using VideoCall.Ui.ViewModels;
using VideoCall.Ui.Views;

namespace VideoCall.Ui.Bootstrapper
{
    public class VideoCallUiBootstrapper
    {
        public void RegisterVideoCallUiClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            serviceCollection.RegisterSingleton<VideoCallDebugViewModel>();
            serviceCollection.Register<PushNotificationDebugViewModel>();

            locator.RegisterOnLocatorIsInitialized(OnLocatorIsInitialized);
        }

        private static void OnLocatorIsInitialized(IBasicLocator locator)
        {
            RegisterVideoCallSpecificDebugViewItems(locator);
            RegisterVideoCallSpecificNavigationMappings(locator);

            // The handler unsubscribes itself after its first run, so the debug items and mappings
            // are not registered twice if the initialization callback fires again.
            locator.UnregisterFromLocatorIsInitialized(OnLocatorIsInitialized);
        }

        private static void RegisterVideoCallSpecificDebugViewItems(IBasicLocator locator)
        {
            var debugViewItemService = locator.Resolve<IDebugViewItemService>();

            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Video/Audio Call", false, () =>
            {
                locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<VideoCallDebugViewModel>();
            }));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Trigger Push Notification", false, () =>
            {
                // This entry passes an instance from locator.CreateInstance, while the entry above
                // navigates by type.
                locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate(locator.CreateInstance<PushNotificationDebugViewModel>());
            }));
        }

        private static void RegisterVideoCallSpecificNavigationMappings(IBasicLocator locator)
        {
            // Each pair tells the navigation service which page to show for a view model type;
            // without these pairs, the Navigate calls above would have no page to open.
            var mappings = new HashSet<NavigationMapping<Type, Type>>
            {
                NavigationMapping<Type, Type>.FromTypes(typeof(VideoCallDebugViewModel), typeof(VideoCallDebugPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(PushNotificationDebugViewModel), typeof(PushNotificationDebugPage))
            };

            locator.Resolve<INavigationMappingsService>().RegisterMappings(mappings);
        }

        public static VideoCallUiBootstrapper Create() => new VideoCallUiBootstrapper();
    }
}
