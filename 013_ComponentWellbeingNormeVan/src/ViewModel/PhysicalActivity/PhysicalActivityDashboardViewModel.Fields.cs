using System.Windows.Input;
using Component.Contracts;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    public partial class PhysicalActivityDashboardViewModel
    {
        private TileViewModel _moderateMovement;
        private TileViewModel _fastMovement;
        private InfoBannerViewModel _infoBannerViewModel;
        private ActivityTargetSettingsViewModel _targetSettingsViewModel;
        private ICommand _showWellbeingDebugMenuCommand;
        private WellbeingData _wellbeingData;
        private readonly IConfigurationService _configurationService;
        private readonly IAlertService _alertService;
        private readonly INavigationService _navigationService;
        private readonly IDataTrackingService _dataTrackingService;
        private int _numberOfTaps;
    }
}
