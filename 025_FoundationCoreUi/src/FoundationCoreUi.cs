/*
 * Registers the UI layer's services, navigation pieces and three diagnostic view models with the
 * service collection. It then defers the rest of its setup until the locator reports it is
 * initialized. At that point a one-shot callback maps each view model to its page, adds a debug
 * menu entry per view model, and registers this assembly's meta information. The deferred steps
 * resolve services from the locator, which is why they cannot run directly inside Init.
 */
using Foundation.Core.Ui.HiCommands;
using Foundation.Core.Ui.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.MetaInformation;
using System.Collections.Generic;
using Foundation.Core.Ui.NetworkState;
using Foundation.Core.Ui.Services;

namespace Foundation.Core.Ui
{
    public static class FoundationCoreUi
    {
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            serviceCollection.RegisterSingleton<ICommandFactoryService, FormsCommandFactoryService>();

            // navigation
            // register mapping interface
            serviceCollection.RegisterSingleton<IFormsPageCache, FormsPageCache>();
            serviceCollection.RegisterSingleton<INavigationMappingsService, NavigationMappingsService>();
            // FormsNavigationEventWrapper is registered against both of its interfaces in one
            // call. FormsNavigationWrapper takes IFormsNavigationEventWrapper in its constructor
            // and hooks each navigation page's push and pop events into it.
            serviceCollection.RegisterManySingleton<FormsNavigationEventWrapper>(
                typeof(IFormsNavigationEventWrapper),
                typeof(IPlatformNavigationEventProvider));
            // FormsNavigationWrapper is registered the same way, under the provider interface and
            // the Page-typed platform navigation interface.
            serviceCollection.RegisterManySingleton<FormsNavigationWrapper>(
                typeof(IPlatformNavigationProvider),
                typeof(IPlatformNavigation<Xamarin.Forms.Page, PropertyChangedHandlerBase>));
            serviceCollection.RegisterSingleton<IResolveViewForViewModelService, ResolveViewForViewModelService>();

            // This is the exact interface type the debug menu actions resolve to navigate by view
            // model.
            serviceCollection
                .RegisterSingleton<INavigationService<PropertyChangedHandlerBase>,
                    NavigationService<PropertyChangedHandlerBase, Xamarin.Forms.Page>>();

            serviceCollection.RegisterSingleton<IUiThreadProvider, FormsUiThreadProvider>();
            serviceCollection.RegisterSingleton<IErrorHandler, ErrorHandler>();

            // general components
            serviceCollection.Register<MetaInformationViewModel>();
            serviceCollection.Register<CommandQueueConfigurationViewModel>();
            serviceCollection.Register<NetworkStateViewModel>();

            serviceCollection.RegisterSingleton<IUiThreadProviderService, FormsUiThreadProviderService>();

            // opened locator - register many other implementation of ui-core
            void OnCoreLocatorInitialized(IBasicLocator locator)
            {
                basicLocator.UnregisterFromLocatorIsInitialized(OnCoreLocatorInitialized);

                RegisterViewModels(locator);
                RegisterMetaInformation(locator);
            }

            basicLocator.RegisterOnLocatorIsInitialized(OnCoreLocatorInitialized);

        }

        private static void RegisterMetaInformation(IBasicLocator locator)
        {
            var metaInformationManager = locator.Resolve<IMetaInformationManager>();

            var metaInformationData =
                MetaInformationData.FromType(typeof(FoundationCoreUi));

            metaInformationManager.RegisterInformation(metaInformationData);
        }


        /// <summary>
        /// Pairs each view model type with its page type. It then adds one debug entry per view
        /// model. Each entry's action resolves the navigation service when it runs, not at
        /// registration.
        /// </summary>
        private static void RegisterViewModels(IBasicLocator locator)
        {
            var navigationMappingService = locator.Resolve<INavigationMappingsService>();

            navigationMappingService.RegisterMappings(
                new List<NavigationMapping<System.Type, System.Type>>()
                {
                    NavigationMapping<System.Type, System.Type>.FromTypes(typeof(MetaInformationViewModel), typeof(MetaInformationPage)),
                    NavigationMapping<System.Type, System.Type>.FromTypes(typeof(CommandQueueConfigurationViewModel), typeof(CommandQueueConfigurationPage)),
                    NavigationMapping<System.Type, System.Type>.FromTypes(typeof(NetworkStateViewModel), typeof(NetworkStatePage))
                });

            var debugViewItemService = locator.Resolve<IDebugViewItemService>();
            debugViewItemService.RegisterDebugViewItem(
                DebugViewItem.From(
                    "Available Foundation Components",
                    false,
                    () =>
                    {
                        locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<MetaInformationViewModel>();
                    }));

            debugViewItemService.RegisterDebugViewItem(
                DebugViewItem.From(
                    "Command Queue Configuration",
                    true,
                    () =>
                    {
                        locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<CommandQueueConfigurationViewModel>();
                    }));

            debugViewItemService.RegisterDebugViewItem(
                DebugViewItem.From(
                    "Network State",
                    false,
                    () =>
                    {
                        locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<NetworkStateViewModel>();
                    }));
        }
    }
}
