/*
 * Wraps an injected MainMenuViewModel as a Xamarin.Forms view, passing async setup to the view
 * model's Initialize and cleanup to its DeregisterEventHandlers.
 */
using System.Threading.Tasks;
using Component.Wellbeing.NormeVan.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenu : ContentView
    {
        private readonly MainMenuViewModel _viewModel;
        public MainMenu(MainMenuViewModel vm)
        {
            _viewModel = vm;
            // The view model is assigned before InitializeComponent, so the XAML bindings are
            // created against it.
            BindingContext = _viewModel;
            InitializeComponent();
        }

        public async Task Setup()
        {
            await _viewModel.Initialize();
        }

        public void Cleanup()
        {
            _viewModel.DeregisterEventHandlers();
        }
    }
}
