using Component.Contracts;

namespace Component.Wellbeing.NormeVan.ViewModel.HearingActivity
{
    public partial class HearingActivityDashboardViewModel
    {
        private InfoBannerViewModel _infoBannerViewModel;
        private TileViewModel _hearingActivity;
        private ActivityTargetSettingsViewModel _targetSettingsViewModel;
        private readonly IDataTrackingService _dataTrackingService;
    }
}
