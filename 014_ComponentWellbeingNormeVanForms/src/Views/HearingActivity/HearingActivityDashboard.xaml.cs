using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views.HearingActivity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HearingActivityDashboard : ContentPage
    {
        private readonly HearingActivityDashboardViewModel _hearingActivityDashboardViewModel;

        public HearingActivityDashboard(HearingActivityDashboardViewModel vm)
        {
            InitializeComponent();
            BindingContext = _hearingActivityDashboardViewModel = vm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await _hearingActivityDashboardViewModel.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _hearingActivityDashboardViewModel.DeregisterEventHandlers();
        }
    }
}
