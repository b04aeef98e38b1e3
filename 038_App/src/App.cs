using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.Locator;
using FoundationUI.Core.Views.MainDrawer;
using HearingApp.Services;
using Xamarin.Forms;

namespace HearingApp
{
    /// <summary>The Forms app: the main drawer is the start screen.</summary>
    public class App : Application
    {
        private readonly IBasicLocator _locator;

        public App()
        {
            _locator = BasicLocator.CurrentBasic;
            Component.Wellbeing.NormeVan.Forms.Startup.AddResources(Resources);

            var mainDrawerPageViewModel = _locator.Resolve<MainDrawerPageViewModel>();
            mainDrawerPageViewModel.InitMasterPageItems(new[]
            {
                new MasterPageItemBuilder()
                    .WithTitle("Wellbeing")
                    .WithAutomationId("WellbeingMenuItem")
                    .WithViewModel(_locator.Resolve<MainMenuItemViewModel>())
                    .Build()
            });

            var mainDrawerPage = new MainDrawerPage();
            mainDrawerPage.InitFromViewModel(mainDrawerPageViewModel);
            MainPage = mainDrawerPage;
        }

        protected override async void OnStart()
        {
            _locator.Resolve<ApplicationLifecycle>().Change(LifecycleState.Active);
            await new FirstRun(_locator).Run();
        }

        protected override void OnSleep()
        {
            _locator.Resolve<ApplicationLifecycle>().Change(LifecycleState.Sleeping);
        }

        protected override void OnResume()
        {
            _locator.Resolve<ApplicationLifecycle>().Change(LifecycleState.Resuming);
        }
    }
}
