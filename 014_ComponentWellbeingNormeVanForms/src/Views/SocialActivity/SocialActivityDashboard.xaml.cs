/*
 * Xamarin.Forms page that binds to the view model passed into its constructor, asks it to
 * initialize each time the page appears and has it deregister its event handlers each time the
 * page disappears.
 */
using System;
using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views.SocialActivity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialActivityDashboard
    {
        private readonly SocialActivityDashboardViewModel _socialActivityDashboardViewModel;
        
        public SocialActivityDashboard(SocialActivityDashboardViewModel vm)
        {
            InitializeComponent();
            // The same instance serves as binding context and as the target of the lifecycle
            // calls.
            BindingContext = _socialActivityDashboardViewModel = vm;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not only the first.
            await _socialActivityDashboardViewModel.Initialize();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _socialActivityDashboardViewModel.DeregisterEventHandlers();
        }
    }
}
