using System.Linq;
using BleWrapper.Core.Contracts;
using Fapi.Ui.DataLogging;
using Fapi.Ui.DigitalAssistant;
using Foundation.Core;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.Ui;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using FoundationUi.Tests;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;

namespace FapiUi.Tests
{
    public class FapiUiScreensTests
    {
        private class NoHearingSystem : IBleWrapper
        {
            public bool BluetoothAvailable => true;
            public bool BluetoothIsOn => true;
            public IBleHearingSystem SelectedHearingSystem => null;
            public event System.EventHandler SelectedHearingSystemChanged { add { } remove { } }
        }

        [Fact]
        public void EveryDebugItemAndMenuEntry_OpensItsPageBoundToItsViewModel()
        {
            FormsTestPlatform.Init();
            var locator = new Locator(new ServiceCollection());
            var services = new LocatorBasicServiceCollectionAdapter(locator);
            FoundationBase.Init(services, locator);
            FoundationCoreUi.Init(services, locator);
            HiCommandsRegistration.Init(services);
            Fapi.Ui.FapiUi.Init(services, locator);
            services.RegisterInstance<IBleWrapper>(new NoHearingSystem());
            locator.Build();
            BasicLocator.CurrentBasic = locator;
            locator.RaiseLocatorIsInitialized();
            locator.Resolve<IPlatformNavigationProvider>().SetCurrentNavigation(new ContentPage());
            var navigationPage = locator.Resolve<IPlatformNavigationProvider>().GetCurrentNavigationPage();

            void AssertOpens(System.Action open)
            {
                open();
                var page = navigationPage.CurrentPage;
                Assert.NotNull(page.BindingContext);
                Assert.Same(page.BindingContext, locator.Resolve<INavigationService<PropertyChangedHandlerBase>>().GetCurrentViewModelMaybe().Object);
            }

            var fapiItems = locator.Resolve<IDebugViewItemService>().GetDebugViewItems()
                .Where(item => item.Open.Method.DeclaringType.Namespace.StartsWith("Fapi.Ui")).ToList();
            Assert.Equal(7, fapiItems.Count);
            fapiItems.ForEach(item => AssertOpens(item.Open));

            var digitalAssistant = locator.CreateInstance<DigitalAssistantViewModel>();
            var extendedDataCollection = locator.CreateInstance<ExtendedDataCollectionViewModel>();
            foreach (var option in digitalAssistant.Options.Concat(extendedDataCollection.Options))
            {
                AssertOpens(option.Open);
            }
        }
    }
}
