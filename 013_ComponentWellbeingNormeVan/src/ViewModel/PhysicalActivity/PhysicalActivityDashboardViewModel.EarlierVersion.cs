/*
 * Holds the physical activity dashboard state and passes incoming wellbeing data to its child view
 * models: two movement tiles, a history view and a target-settings card. Initialize must run
 * first. It creates the debug command, tells each child which activity or category it serves, and
 * then seeds the children with an empty data set. Later calls to Update push fresh data to the
 * same children and reset a tap counter that a hidden debug gesture counts toward five. The
 * connection state is mapped separately onto the error view model as a Bluetooth error flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    // This class represents the Physical Activity dashboard page
    public class PhysicalActivityDashboardViewModel : ViewModelBase
    {
        private readonly IAlertService _alertService;
        private readonly IConfigurationService _configurationService;
        private readonly INavigationService _navigationService;
        private ErrorViewModel _errorViewModel;
        private TileViewModel _fastMovement;
        private HistoryViewModel _historyViewModel;
        private TileViewModel _moderateMovement;
        private ICommand _showWellbeingDebugMenuCommand;
        /// <summary>
        /// Counts taps on the hidden debug trigger. It is cleared by Update and by any menu
        /// selection, so only a run of taps between those resets can reach the threshold.
        /// </summary>
        private int _numberOfTaps;
        private WellbeingData _wellbeingData;
        private InfoBannerViewModel _infoBannerViewModel;
        private TargetSettingsViewModel _targetSettingsViewModel;

        public TileViewModel ModerateMovement
        {
            get => _moderateMovement;
            set => SetValue(ref _moderateMovement, value);
        }
        public TileViewModel FastMovement
        {
            get => _fastMovement;
            set => SetValue(ref _fastMovement, value);
        }
        public InfoBannerViewModel InfoBannerViewModel
        {
            get => _infoBannerViewModel;
            set => SetValue(ref _infoBannerViewModel, value);
        }
        public ErrorViewModel ErrorViewModel
        {
            get => _errorViewModel;
            set => SetValue(ref _errorViewModel, value);
        }
        public HistoryViewModel HistoryViewModel
        {
            get => _historyViewModel;
            set => SetValue(ref _historyViewModel, value);
        }

        public TargetSettingsViewModel TargetSettingsViewModel
        {
            get => _targetSettingsViewModel;
            set => SetValue(ref _targetSettingsViewModel, value);
        }
        public ICommand ShowWellbeingDebugMenuCommand
        {
            get => _showWellbeingDebugMenuCommand;
            set => SetValue(ref _showWellbeingDebugMenuCommand, value);
        }
        public WellbeingData WellbeingData
        {
            get => _wellbeingData;
            set => SetValue(ref _wellbeingData, value);
        }
        
        /// <summary>
        /// All children arrive already constructed and are only stored here; none of them is
        /// initialized until Initialize is called.
        /// </summary>
        public PhysicalActivityDashboardViewModel(IUiThreadService uiThreadService, IConfigurationService configurationService,
            IAlertService alertService, INavigationService navigationService, TileViewModel moderateMovementTile, TileViewModel fastMovementTile,
            HistoryViewModel historyViewModel, ErrorViewModel errorViewModel, InfoBannerViewModel infoBannerViewModel, TargetSettingsViewModel targetSettingsViewModel) : base(uiThreadService)
        {
            _configurationService = configurationService;
            _alertService = alertService;
            _navigationService = navigationService;
            HistoryViewModel = historyViewModel;
            ModerateMovement = moderateMovementTile;
            FastMovement = fastMovementTile;
            ErrorViewModel = errorViewModel;
            InfoBannerViewModel = infoBannerViewModel;
            TargetSettingsViewModel = targetSettingsViewModel;
        }

        // Initializes the dashboard and its child view models
        public override void Initialize()
        {
            // The debug command is created here rather than in the constructor, so
            // ShowWellbeingDebugMenuCommand stays null until Initialize has run.
            InitializeCommands();

            ModerateMovement.Initialize(Activity.ModerateMovement);
            FastMovement.Initialize(Activity.FastMovement);
            HistoryViewModel.Initialize(NormeVanCategory.PhysicalActivity);
            // The info banner is the only child guarded against null here, and it is also the only
            // child that Update never touches.
            InfoBannerViewModel?.Initialize(NormeVanCategory.PhysicalActivity);
            TargetSettingsViewModel.Initialize(NormeVanCategory.PhysicalActivity);
            
            // Seeding with empty actual and historic lists gives every child a starting state
            // before real data arrives, and it also zeroes the tap counter.
            Update(new WellbeingData(new List<ActualActivity>(), new List<HistoricActivity>()));
        }

        // Updates the child view models with new data
        public void Update(WellbeingData wellbeingData)
        {
            // The data is stored first and the children read it back through the property, so all
            // four receive the same instance.
            WellbeingData = wellbeingData;
            ModerateMovement.Update(WellbeingData);
            FastMovement.Update(WellbeingData);
            HistoryViewModel.Update(WellbeingData);
            TargetSettingsViewModel.Update(WellbeingData);

            // Any data refresh resets the debug gesture, so the five taps must land between two
            // updates to open the menu.
            _numberOfTaps = 0;
        }

        private void InitializeCommands()
        {
            ShowWellbeingDebugMenuCommand = new Command(ShowWellbeingDebugMenu);
        }

        private void ShowWellbeingDebugMenu()
        {
            _numberOfTaps++;

            // Only the fifth tap opens the menu. A sixth or later tap also returns here, so the
            // counter must be cleared by a selection or an Update before the gesture works again.
            if (_numberOfTaps != 5)
            {
                return;
            }

            // The menu offers every name of WellbeingDebugMenuEntries as an action, and the
            // callback receives the chosen text.
            _alertService.ShowActionAlert(Enum.GetNames(typeof(WellbeingDebugMenuEntries)),
                async (string selection) =>
                {
                    // The counter is cleared before parsing, so even a selection that is not a
                    // menu entry rearms the gesture.
                    _numberOfTaps = 0;

                    // Parsing ignores case, and text that matches no entry name ends the callback
                    // without any action.
                    if (!Enum.TryParse(selection, true, out WellbeingDebugMenuEntries currentEnumSelection))
                        return;

                    switch (currentEnumSelection)
                    {
                        case WellbeingDebugMenuEntries.MockDataImplementation:
                           // Both data-source entries only write the UseMockWellbeingData flag;
                           // this view model does nothing further with it.
                           await _configurationService.SetConfiguration(ConfigurationKeys.UseMockWellbeingData, true);
                            break;
                        case WellbeingDebugMenuEntries.RealDataImplementation:
                           await _configurationService.SetConfiguration(ConfigurationKeys.UseMockWellbeingData, false);
                            break;
                        case WellbeingDebugMenuEntries.WellbeingDebugPage:
                            // Both debug-page entries navigate to a fixed route and pass no
                            // parameters.
                            await _navigationService.NavigateAsync("/wellbeing.data/fitbitPackage", null);
                            break;
                        case WellbeingDebugMenuEntries.DeviceInteractionDebugPage:
                            await _navigationService.NavigateAsync("/wellbeing.deviceinteraction/debug-view", null);
                            break;
                        default:
                            // Reached only by an enum value that parsed successfully but has no
                            // case above.
                            throw new ArgumentOutOfRangeException();
                    }
                }, "Wellbeing Debug Menu");
        }
        
        public void UpdateErrorVisibility(HearingSystemCommunicationState connectionState)
        {
            // Every state other than Connected shows the Bluetooth error, and only Connected hides
            // it.
            _errorViewModel.Update(connectionState != HearingSystemCommunicationState.Connected, ErrorPopupType.BluetoothError);
        }
    }
}
