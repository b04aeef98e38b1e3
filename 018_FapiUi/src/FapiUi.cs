using System;
using System.Collections.Generic;
using Fapi.Ui.BabyBoomer;
using Fapi.Ui.DataLogging;
using Fapi.Ui.DigitalAssistant;
using Fapi.Ui.ManualSteerableBeam;
using Fapi.Ui.Migration;
using Fapi.Ui.Tinnitus;
using Fapi.Ui.UnknownStepInputs;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using DataLoggingPage = Fapi.Ui.DataLogging.DataLoggingPage;
using DataLoggingViewModel = Fapi.Ui.DataLogging.DataLoggingViewModel;

namespace Fapi.Ui
{
    /// <summary>
    /// Registers the FAPI developer screens: their view models, the pages navigation creates for
    /// them, and the debug items that open them.
    /// </summary>
    public static class FapiUi
    {
        /// <summary>
        /// Must run before the locator is initialized; the mappings and debug items are added once
        /// it is.
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            serviceCollection.Register<DigitalAssistantViewModel>();
            serviceCollection.Register<AcousticCouplingViewModel>();
            serviceCollection.Register<AudiogramViewModel>();
            serviceCollection.Register<AutomaticReceiverDetectionViewModel>();
            serviceCollection.Register<ChannelGainViewModel>();
            serviceCollection.Register<CbfsViewModel>();
            serviceCollection.Register<DigitalAssistantServiceViewModel>();
            serviceCollection.Register<FittingParametersViewModel>();
            serviceCollection.Register<FwSystemConfigurationViewModel>();
            serviceCollection.Register<GeneralHearingInstrumentDescriptionViewModel>();
            serviceCollection.Register<MicModeViewModel>();
            serviceCollection.Register<NaturalFocusViewModel>();
            serviceCollection.Register<OwnVoiceDetectionViewModel>();
            serviceCollection.Register<ExtendedDataCollectionViewModel>();
            serviceCollection.Register<FitPacketViewModel>();
            serviceCollection.Register<DataLoggingViewModel>();
            serviceCollection.Register<SnapshotViewModel>();
            serviceCollection.Register<BabyBoomerViewModel>();
            serviceCollection.Register<MsbmViewModel>();
            serviceCollection.Register<FapiDataMigrationViewModel>();
            serviceCollection.Register<TinnitusTherapyServiceViewModel>();
            // One instance is the page's view model and the app's unknown-step callback, so the
            // callbacks of every FAPI read show on the page.
            serviceCollection.RegisterManySingleton<UnknownStepValueViewModel>(typeof(FapiAccessLayer.IUnknownStepCallback));

            Action<IBasicLocator> onLocatorInitialized = null;
            onLocatorInitialized = locator =>
            {
                basicLocator.UnregisterFromLocatorIsInitialized(onLocatorInitialized);

                RegisterNavigationMappings(locator);
                RegisterDebugViewItems(locator);
                locator.Resolve<IMetaInformationManager>().RegisterInformation(MetaInformationData.FromType(typeof(FapiUi)));
            };

            basicLocator.RegisterOnLocatorIsInitialized(onLocatorInitialized);
        }

        private static void RegisterNavigationMappings(IBasicLocator locator)
        {
            var navigationMappings = new HashSet<NavigationMapping<Type, Type>>
            {
                NavigationMapping<Type, Type>.FromTypes(typeof(DigitalAssistantViewModel), typeof(DigitalAssistantPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(AcousticCouplingViewModel), typeof(AcousticCouplingPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(AudiogramViewModel), typeof(AudiogramPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(AutomaticReceiverDetectionViewModel), typeof(AutomaticReceiverDetectionPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(ChannelGainViewModel), typeof(ChannelGainPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(CbfsViewModel), typeof(CbfsPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(DigitalAssistantServiceViewModel), typeof(DigitalAssistantServicePage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(FittingParametersViewModel), typeof(FittingParametersPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(FwSystemConfigurationViewModel), typeof(FwSystemConfigurationPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(GeneralHearingInstrumentDescriptionViewModel), typeof(GeneralHearingInstrumentDescriptionPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(MicModeViewModel), typeof(MicModePage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(NaturalFocusViewModel), typeof(NaturalFocusPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(OwnVoiceDetectionViewModel), typeof(OwnVoiceDetectionPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(ExtendedDataCollectionViewModel), typeof(ExtendedDataCollectionPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(FitPacketViewModel), typeof(FitPacketPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(DataLoggingViewModel), typeof(DataLoggingPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(SnapshotViewModel), typeof(SnapshotPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(BabyBoomerViewModel), typeof(BabyBoomerPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(MsbmViewModel), typeof(MsbmPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(FapiDataMigrationViewModel), typeof(FapiDataMigrationPage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(TinnitusTherapyServiceViewModel), typeof(TinnitusTherapyServicePage)),
                NavigationMapping<Type, Type>.FromTypes(typeof(UnknownStepValueViewModel), typeof(UnknownStepValuePage))
            };

            locator.Resolve<INavigationMappingsService>().RegisterMappings(navigationMappings);
        }

        private static void RegisterDebugViewItems(IBasicLocator locator)
        {
            var debugViewItemService = locator.Resolve<IDebugViewItemService>();
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Digital Assistant Services", true, () => NavigateTo<DigitalAssistantViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Extended Data Collection", true, () => NavigateTo<ExtendedDataCollectionViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("BabyBoomer/MaskMode", true, () => NavigateTo<BabyBoomerViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Manual Steerable Beam", true, () => NavigateTo<MsbmViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("FAPI Data Migration", true, () => NavigateTo<FapiDataMigrationViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Tinnitus Therapy", true, () => NavigateTo<TinnitusTherapyServiceViewModel>(locator)));
            debugViewItemService.RegisterDebugViewItem(DebugViewItem.From("Unknown Step Inputs", true,
                () => locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate(locator.Resolve<UnknownStepValueViewModel>())));
        }

        private static void NavigateTo<TViewModel>(IBasicLocator locator)
            where TViewModel : PropertyChangedHandlerBase
        {
            locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().Navigate<TViewModel>();
        }
    }
}
