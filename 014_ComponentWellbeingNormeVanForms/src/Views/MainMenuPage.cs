using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    /// <summary>
    /// The page of the wellbeing main menu: sets up the menu on appearing and cleans it up on disappearing.
    /// </summary>
    public class MainMenuPage : ContentPage
    {
        private readonly MainMenu _mainMenu;

        /// <summary>For the program's drawer, which creates its section pages without arguments.</summary>
        public MainMenuPage() : this(Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetRequiredService<MainMenu>(Startup.ServiceProvider))
        {
        }

        public MainMenuPage(MainMenu mainMenu)
        {
            Title = "Wellbeing";
            Content = _mainMenu = mainMenu;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await _mainMenu.Setup();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _mainMenu.Cleanup();
        }
    }
}
