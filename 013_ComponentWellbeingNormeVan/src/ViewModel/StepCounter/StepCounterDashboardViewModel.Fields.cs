using Component.Contracts;

namespace Component.Wellbeing.NormeVan.ViewModel.StepCounter
{
    public partial class StepCounterDashboardViewModel
    {
        private TileViewModel _stepCounter;
        private StepTargetSettingViewModel _targetSettingsViewModel;
        private readonly IDataTrackingService _dataTrackingService;
    }
}
