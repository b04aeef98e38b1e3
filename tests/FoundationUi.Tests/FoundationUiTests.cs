using System;
using System.Linq;
using System.Threading.Tasks;
using Foundation.Core;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Ui;
using Foundation.Core.Ui.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using FoundationUI.Core.Views.MainDrawer;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;

namespace FoundationUi.Tests
{
    [Collection("Forms")]
    public class FoundationUiTests
    {
        private readonly Locator _locator;

        public FoundationUiTests()
        {
            FormsTestPlatform.Init();
            _locator = new Locator(new ServiceCollection());
            var services = new LocatorBasicServiceCollectionAdapter(_locator);
            FoundationBase.Init(services, _locator);
            FoundationCoreUi.Init(services, _locator);
            services.Register<MainDrawerPageViewModel>();
            _locator.Build();
            BasicLocator.CurrentBasic = _locator;
            _locator.RaiseLocatorIsInitialized();
        }

        private INavigationService<PropertyChangedHandlerBase> Navigation =>
            _locator.Resolve<INavigationService<PropertyChangedHandlerBase>>();

        private class RootViewModel : PropertyChangedHandlerBase, INavigateable
        {
            public int NavigatedToCount;
            public void NavigatedTo(BaseNavigationArgs args) => NavigatedToCount++;
            public void NavigateFrom(BaseNavigationArgs args) { }
        }

        private class UnmappedViewModel : PropertyChangedHandlerBase { }

        [Fact]
        public void Mappings_CreatePageOnlyForMappedViewModel_AndPageCacheKeepsOnePagePerType()
        {
            var resolver = _locator.Resolve<IResolveViewForViewModelService>();
            var metaViewModel = _locator.CreateInstance<MetaInformationViewModel>();

            Assert.IsType<MetaInformationPage>(resolver.CreateForViewModel<Page, PropertyChangedHandlerBase>(metaViewModel));
            Assert.Null(resolver.CreateForViewModel<Page, PropertyChangedHandlerBase>(new UnmappedViewModel()));

            var cache = _locator.Resolve<IFormsPageCache>();
            var page = (Page)cache.GetPageForViewModel(metaViewModel);
            var secondViewModel = _locator.CreateInstance<MetaInformationViewModel>();
            Assert.Same(page, cache.GetPageForViewModel(secondViewModel));
            Assert.Same(secondViewModel, page.BindingContext);
            Assert.Same(page, ((NavigationPage)cache.GetNavigationPageForViewModel(metaViewModel)).CurrentPage);
        }

        [Fact]
        public async Task Navigate_PushesMappedPage_AndBackPopsBothStacks()
        {
            var root = new RootViewModel();
            _locator.Resolve<IPlatformNavigationProvider>().SetCurrentNavigation(new ContentPage { BindingContext = root });
            Navigation.SetInitialViewModel(root);
            var navigationPage = _locator.Resolve<IPlatformNavigationProvider>().GetCurrentNavigationPage();

            Navigation.Navigate<MetaInformationViewModel>();

            Assert.IsType<MetaInformationPage>(navigationPage.CurrentPage);
            Assert.IsType<MetaInformationViewModel>(navigationPage.CurrentPage.BindingContext);
            var meta = Assert.IsType<MetaInformationViewModel>(Navigation.GetCurrentViewModelMaybe().Object);
            Assert.Contains(meta.Components, c => c.Name == nameof(FoundationCoreUi));
            var list = (StackLayout)((ScrollView)((ContentPage)navigationPage.CurrentPage).Content).Content;
            Assert.Equal(meta.Components.Count, list.Children.Count);

            await Navigation.BackAsync();

            Assert.Single(navigationPage.Navigation.NavigationStack);
            Assert.Same(root, Navigation.GetCurrentViewModelMaybe().Object);
            Assert.Single(((NavigationService<PropertyChangedHandlerBase, Page>)Navigation).NavigationStack);
            Assert.Equal(1, root.NavigatedToCount);
        }

        [Fact]
        public async Task MainDrawer_StartsOnFirstItem_AndNavigationPushesIntoItsSection()
        {
            var section = new RootViewModel();
            _locator.Resolve<INavigationMappingsService>().RegisterMapping(
                NavigationMapping<Type, Type>.FromTypes(typeof(RootViewModel), typeof(ContentPage)));
            var drawerViewModel = _locator.Resolve<MainDrawerPageViewModel>();
            drawerViewModel.InitMasterPageItems(new[] { new MasterPageItemBuilder().WithViewModel(section).WithTitle("Debug").Build() });
            var drawer = new MainDrawerPage();
            drawer.InitFromViewModel(drawerViewModel);

            var detail = Assert.IsType<NavigationPage>(drawer.Detail);
            Assert.Same(detail, _locator.Resolve<IPlatformNavigationProvider>().GetCurrentNavigationPage());
            Assert.Same(section, detail.CurrentPage.BindingContext);
            Assert.Equal(1, section.NavigatedToCount);

            Navigation.Navigate<MetaInformationViewModel>();
            Assert.IsType<MetaInformationPage>(detail.CurrentPage);

            await Navigation.BackAsync();
            Assert.Same(section, Navigation.GetCurrentViewModelMaybe().Object);
            Assert.Single(((NavigationService<PropertyChangedHandlerBase, Page>)Navigation).NavigationStack);
        }

        private class RecordingErrorHandler : IErrorHandler
        {
            public Exception Handled;
            public void HandleError(Exception ex) => Handled = ex;
        }

        [Fact]
        public async Task AsyncCommand_PassesFailureToErrorHandler_AndCanRunAgain()
        {
            var errorHandler = new RecordingErrorHandler();
            var factory = new FormsCommandFactoryService(errorHandler);
            var runs = 0;
            var command = factory.CreateAsync(async () =>
            {
                runs++;
                await Task.Yield();
                throw new InvalidOperationException("failed");
            });

            command.Execute(null);
            await Task.Delay(100);

            Assert.IsType<InvalidOperationException>(errorHandler.Handled);
            Assert.True(command.CanExecute(null));
            await Assert.ThrowsAsync<InvalidOperationException>(() => command.ExecuteAsync(null));
            Assert.Equal(2, runs);

            object received = null;
            factory.Create<object>(parameter => received = parameter).Execute("on");
            Assert.Equal("on", received);
        }
    }
}
