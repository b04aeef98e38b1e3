using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    /// <summary>
    /// View model of the physical activity dashboard
    /// </summary>
    public partial class PhysicalActivityDashboardViewModel : BaseDashboardViewModel
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the Moderate Movement ViewModel
        /// to represent all relevant info of the moderate movement tile.
        /// </summary>
        public TileViewModel ModerateMovement { get => _moderateMovement; set => SetValue(ref _moderateMovement, value); }

        /// <summary>
        /// Gets or sets the Fast Movement ViewModel
        /// to represent all relevant info of the fast movement tile.
        /// </summary>
        public TileViewModel FastMovement { get => _fastMovement; set => SetValue(ref _fastMovement, value); }

        /// <summary>
        /// Gets or sets the Info Banner ViewModel
        /// to represent all relevant info of the info banner where the user can configure his target settings.
        /// </summary>
        public InfoBannerViewModel InfoBannerViewModel { get => _infoBannerViewModel; set => SetValue(ref _infoBannerViewModel, value); }

        /// <summary>
        /// Gets or sets the Target Settings ViewModel
        /// to represent all relevant info of the activity target settings.
        /// </summary>
        public ActivityTargetSettingsViewModel TargetSettingsViewModel { get => _targetSettingsViewModel; set => SetValue(ref _targetSettingsViewModel, value); }

        /// <summary>
        /// Gets or sets the command to show the Wellbeing debug menu
        /// </summary>
        public ICommand ShowWellbeingDebugMenuCommand { get => _showWellbeingDebugMenuCommand; set => SetValue(ref _showWellbeingDebugMenuCommand, value); }

        /// <summary>
        /// Last data passed to Update. It stays null until the first update arrives.
        /// </summary>
        public WellbeingData WellbeingData { get => _wellbeingData; set => SetValue(ref _wellbeingData, value); }

        #endregion

        #region Constructor

        /// <summary>
        /// PhysicalActivityDashboardViewModel constructor
        /// </summary>
        /// <param name="uiThreadService">Instance of<see cref = "IUiThreadService" />.</param>
        /// <param name="configurationService">Instance of <see cref="IConfigurationService" />.</param>
        /// <param name="alertService">Instance of<see cref = "IAlertService" />.</param>
        /// <param name="navigationService">Instance of <see cref="INavigationService" />.</param>
        /// <param name="dataTrackingService">Instance of <see cref="IDataTrackingService" />.</param>
        /// <param name="hearingSystemFeatureService">Instance of <see cref="IHearingSystemFeatureService" />.</param>
        /// <param name="bleConnectionService">Instance of <see cref="IBleConnectionService" />.</param>
        /// <param name="wellbeingDataService">Instance of <see cref="IWellbeingDataService" />.</param>
        /// <param name="applicationLifecycle">Instance of <see cref="IApplicationLifecycle" />.</param>
        /// <param name="moderateMovementTile">Instance of <see cref="TileViewModel" /></param>
        /// <param name="fastMovementTile">Instance of <see cref="TileViewModel" /></param>
        /// <param name="historyViewModel">Instance of <see cref="HistoryViewModel" /></param>
        /// <param name="errorViewModel">Instance of <see cref="ErrorViewModel" /></param>
        /// <param name="infoBannerViewModel">Instance of <see cref="InfoBannerViewModel" /></param>
        /// <param name="targetSettingsViewModel">Instance of <see cref="ActivityTargetSettingsViewModel" /></param>
        /// <param name="localizationService">Instance of <see cref="ILocalizationService" />.</param>
        public PhysicalActivityDashboardViewModel(IUiThreadService uiThreadService, IConfigurationService configurationService, IAlertService alertService,
        INavigationService navigationService, IDataTrackingService dataTrackingService, IHearingSystemFeatureService hearingSystemFeatureService,
        IBleConnectionService bleConnectionService, IWellbeingDataService wellbeingDataService, IApplicationLifecycle applicationLifecycle,
        TileViewModel moderateMovementTile, TileViewModel fastMovementTile, HistoryViewModel historyViewModel, ErrorViewModel errorViewModel,
        InfoBannerViewModel infoBannerViewModel, ActivityTargetSettingsViewModel targetSettingsViewModel, ILocalizationService localizationService)
            : base(uiThreadService, wellbeingDataService, bleConnectionService ,hearingSystemFeatureService, dataTrackingService, applicationLifecycle, errorViewModel ,historyViewModel, localizationService)
        {
            _configurationService = configurationService;
            _alertService = alertService;
            _navigationService = navigationService;

            ModerateMovement = moderateMovementTile;
            FastMovement = fastMovementTile;
            InfoBannerViewModel = infoBannerViewModel;
            TargetSettingsViewModel = targetSettingsViewModel;

            _dataTrackingService = dataTrackingService;
        }

        #endregion


        #region public methods

        /// <inheritdoc />
        public override async Task Initialize()
        {
            // The base setup runs first. The tiles and child view models below are initialized
            // only after it completes.
            await base.Initialize();

            // The debug command is created here rather than in the constructor, so it is null
            // until Initialize has run.
            InitializeCommands();

            // Each child is given the tile type or category it displays, and they are awaited one
            // after another.
            await ModerateMovement.Initialize(TileType.ModerateMovement);
            await FastMovement.Initialize(TileType.FastMovement);
            await HistoryViewModel.Initialize(NormeVanCategory.PhysicalActivity);
            await InfoBannerViewModel.Initialize(NormeVanCategory.PhysicalActivity);
            await TargetSettingsViewModel.Initialize(NormeVanCategory.PhysicalActivity);

            // ConfigureAwait(false) means the tracking call below may continue off the UI thread.
            await _wellbeingDataService.RefreshData().ConfigureAwait(false);

            // Records one page visit per Initialize, after the data refresh has been awaited.
            await _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
            {
                { "PhysicalActivityPageVisited", string.Empty }
            });
        }

        /// <summary>
        /// Stores the latest data and passes the same instance to every child view model that shows
        /// it. The info banner does not receive it.
        /// </summary>
        public override void Update(WellbeingData wellbeingData)
        {
            WellbeingData = wellbeingData;

            ModerateMovement.Update(WellbeingData);
            FastMovement.Update(WellbeingData);
            HistoryViewModel.Update(WellbeingData);
            TargetSettingsViewModel.Update(WellbeingData);

            // Any data update restarts the hidden menu tap count, so the five taps must all land
            // between two updates.
            _numberOfTaps = 0;
        }
        #endregion

        #region private methods

        private void InitializeCommands()
        {
            ShowWellbeingDebugMenuCommand = new AsyncCommand(param => ShowWellbeingDebugMenu());
        }

        private async Task ShowWellbeingDebugMenu()
        {
            // The menu opens only on exactly the fifth tap since the last reset. Taps six and
            // beyond do nothing until the count is reset by a menu selection or a data update.
            if (++_numberOfTaps != 5)
            {
                return;
            }

            // The alert offers every name of WellbeingDebugMenuEntries, so adding an entry to the
            // enum shows it here and also requires a matching case below.
            await _alertService.ShowActionAlert(Enum.GetNames(typeof(WellbeingDebugMenuEntries)).ToList(), MenuSelectionHandler, "Wellbeing Debug Menu");
        }

        /// <inheritdoc />
        public override void UpdateErrorVisibility(HearingSystemCommunicationState connectionState)
        {
            // Any state other than Connected, including intermediate ones, shows the Bluetooth
            // error.
            ErrorViewModel.Update(connectionState != HearingSystemCommunicationState.Connected, ErrorPopupType.BluetoothError);
        }


        /// <summary>
        /// Async void, because the alert service takes this as a callback. Exceptions raised after
        /// an await here are not returned to the caller.
        /// </summary>
        private async void MenuSelectionHandler(string selection)
        {
            // Reset first, so the counter starts over even when the selection cannot be parsed.
            _numberOfTaps = 0;

            // Case-insensitive parse of the chosen name. A dismissed alert or unknown text leaves
            // everything unchanged.
            if (!Enum.TryParse(selection, true, out WellbeingDebugMenuEntries currentEnumSelection))
            {
                return;
            }

            switch (currentEnumSelection)
            {
                case WellbeingDebugMenuEntries.MockDataImplementation:
                    await _configurationService.SetConfiguration(ConfigurationKeys.UseMockWellbeingData, true);
                    break;
                case WellbeingDebugMenuEntries.RealDataImplementation:
                    await _configurationService.SetConfiguration(ConfigurationKeys.UseMockWellbeingData, false);
                    break;
                case WellbeingDebugMenuEntries.WellbeingDebugPage:
                    await _navigationService.NavigateAsync("/wellbeing.data/fitbitPackage");
                    break;
                case WellbeingDebugMenuEntries.DeviceInteractionDebugPage:
                    await _navigationService.NavigateAsync("/wellbeing.deviceinteraction/debug-view");
                    break;
                case WellbeingDebugMenuEntries.SwitchStepCounterVisibility:
                    // Read the current flag and store its inverse, so each selection flips the
                    // step counter feature between enabled and disabled.
                    bool stepCounterFeatureConfigValue = await _configurationService.GetConfiguration<bool>(ConfigurationKeys.StepCounterFeatureEnabled);
                    await _configurationService.SetConfiguration(ConfigurationKeys.StepCounterFeatureEnabled, !stepCounterFeatureConfigValue);
                    break;
                default:
                    // Only reached by an enum value that has no case above.
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion
       

    }
}
