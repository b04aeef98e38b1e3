/*
 * Hooks the activity detection screens into the app. Init registers both view models at once and
 * defers everything that needs resolved services until the locator reports it is initialized. At
 * that point a debug menu entry, the view-model-to-page mappings and the meta information are
 * registered, in that order.
 */
using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace ActivityDetection.Ui
{
    public static class ActivityDetectionUi
    {
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            serviceCollection.Register<ActivityDetectionViewModel>();
            serviceCollection.Register<ActivityDetectionDetailsViewModel>();

            // The variable is declared first and assigned on the next line because the lambda
            // refers to itself in order to unregister.
            Action<IBasicLocator> onLocatorInitialized = null;
            onLocatorInitialized = locator =>
            {
                // Unregistering first makes the registrations below run only once, even if the
                // locator raises the notification again.
                basicLocator.UnregisterFromLocatorIsInitialized(onLocatorInitialized);

                RegisterDebugViewItems(locator);

                RegisterNavigationMapping(locator);

                RegisterMetaInformation(locator);
            };

            basicLocator.RegisterOnLocatorIsInitialized(onLocatorInitialized);
        }

        private static void RegisterMetaInformation(IBasicLocator locator)
        {
            locator.Resolve<IMetaInformationManager>().RegisterInformation(MetaInformationData.FromType(typeof(ActivityDetectionUi)));
        }

        private static void RegisterNavigationMapping(IBasicLocator locator)
        {
            // Each mapping pairs a view model type with the page that displays it, and navigation
            // relies on these pairs to resolve the page.
            var navigationMappings = new HashSet<NavigationMapping<Type, Type>>
            {
                NavigationMapping<Type, Type>.FromTypes(typeof(ActivityDetectionViewModel), typeof(ActivityDetectionPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(ActivityDetectionDetailsViewModel), typeof(ActivityDetectionDetailsPage))
            };

            locator.Resolve<INavigationMappingsService>().RegisterMappings(navigationMappings);
        }

        private static void RegisterDebugViewItems(IBasicLocator locator)
        {
            // Selecting the "Activity Detection Test" debug entry opens
            // ActivityDetectionViewModel, using the locator captured here.
            locator.Resolve<IDebugViewItemService>().RegisterDebugViewItem(DebugViewItem.From("Activity Detection Test", true, () => { NavigateTo<ActivityDetectionViewModel>(locator); }));
        }

        /// <summary>
        /// Resolves the navigation service on each call instead of keeping it in a field.
        /// </summary>
        private static void NavigateTo<TViewModel>(IBasicLocator locator)
            where TViewModel : PropertyChangedHandlerBase
        {
            locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<TViewModel>();
        }
    }
}
