/*
 * Page that binds to the view model it is given, has it initialize each time the page appears and
 * deregister its event handlers each time the page disappears.
 */
using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views.PhysicalActivity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhysicalActivityDashboard : ContentPage
    {
        readonly PhysicalActivityDashboardViewModel _physicalActivityDashboardViewModel;

        public PhysicalActivityDashboard(PhysicalActivityDashboardViewModel vm)
        {
            InitializeComponent();

            // The same instance becomes the binding source and the target of the lifecycle calls
            // below.
            BindingContext = _physicalActivityDashboardViewModel = vm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not just the first.
            await _physicalActivityDashboardViewModel.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Matches the Initialize call in OnAppearing.
            _physicalActivityDashboardViewModel.DeregisterEventHandlers();
        }
    }
}
