using System;
using System.Collections.Generic;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using INavigationService = Foundation.Core.Ui.Navigation.INavigationService<Foundation.Core.Ui.MVVM.PropertyChangedHandlerBase>;

namespace AudioRouting.UI.Bootstrapper
{
	/// <summary>
    /// This class registers the ui classes of the AudioRouting in the framework.
    /// </summary>
	public class AudioRoutingUiBootstrapper
    {
        /// <summary>
        /// This method registers all needed UI classes in the framework for the AudioRouting.
        /// </summary>
        /// <param name="locator">The locator that is used to register all services and stuff that is needed in the framework.</param>
        public void RegisterAudioRoutingUiClasses(ILocator locator)
        {
            // The adapter wraps the locator so it serves as both the service collection and the
            // locator.
            RegisterAudioRoutingUiClasses(new LocatorBasicServiceCollectionAdapter(locator), locator);
        }

        /// <summary>
        /// This method registers all needed UI classes in the framework for the AudioRouting.
        /// </summary>
        /// <param name="serviceCollection">The service collection that the items should be registered to.</param>
        /// <param name="locator">The locator that is used to register all services and stuff that is needed in the framework.</param>
        public void RegisterAudioRoutingUiClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            serviceCollection.Register<AudioRoutingViewModel>();

            // Resolving services is deferred until the locator is initialized, because the debug
            // item, navigation and meta information services may not be registered yet at this
            // point.
            locator.RegisterOnLocatorIsInitialized(OnLocatorInitialized);
        }

        /// <summary>
        /// Runs at most once per subscription, since it unregisters itself at the end.
        /// </summary>
        private void OnLocatorInitialized(IBasicLocator locator)
        {
            // Register debug item.
            locator.Resolve<IDebugViewItemService>().RegisterDebugViewItem(DebugViewItem.From("Audio Routing Test", true, () => NavigateTo<AudioRoutingViewModel>(locator)));

            // Register mappings.
            var mappings = new HashSet<NavigationMapping<Type, Type>>
            {
                NavigationMapping<Type, Type>.FromTypes(typeof(AudioRoutingViewModel), typeof(AudioRoutingPage))
            };
            // Without this mapping, navigating to AudioRoutingViewModel from the debug item has no
            // page to show.
            locator.Resolve<INavigationMappingsService>().RegisterMappings(mappings);

            // Register meta information type.
            locator.Resolve<IMetaInformationManager>().RegisterInformation(MetaInformationData.FromType(GetType()));

            // Unregister event so that we do not call OnLocatorInitialized if someone resends locatorIsInitialized.
            locator.UnregisterFromLocatorIsInitialized(OnLocatorInitialized);
        }

        /// <summary>
        /// Resolves the navigation service on each call rather than capturing it, so the debug
        /// entry uses whatever service is registered when tapped.
        /// </summary>
        private void NavigateTo<TViewModel>(IBasicLocator locator) where TViewModel : PropertyChangedHandlerBase
        {
            locator.Resolve<INavigationService>().Navigate<TViewModel>();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="AudioRoutingUiBootstrapper"/> class.
        /// </summary>
        /// <returns>Returns the newly created instance.</returns>
        public static AudioRoutingUiBootstrapper Create()
        {
            // Each call returns a separate instance; nothing is cached.
            return new AudioRoutingUiBootstrapper();
        }
    }
}
