/*
 * Binds a Xamarin.Forms page to an injected step counter view model, initializing it whenever the
 * page appears and deregistering its event handlers whenever it disappears.
 */
using Component.Wellbeing.NormeVan.ViewModel.StepCounter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views.StepCounter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepCounterDashboard : ContentPage
    {
        private readonly StepCounterDashboardViewModel _stepCounterDashboardViewModel;

        public StepCounterDashboard(StepCounterDashboardViewModel vm)
        {
            InitializeComponent();
            // The same instance serves as binding context and as the target of the lifecycle calls
            // below.
            BindingContext = _stepCounterDashboardViewModel = vm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, pairing with the deregistration in OnDisappearing.
            await _stepCounterDashboardViewModel.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _stepCounterDashboardViewModel.DeregisterEventHandlers();
        }
    }
}
