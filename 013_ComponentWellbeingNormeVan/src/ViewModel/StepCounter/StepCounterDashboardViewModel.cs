/*
 * Drives the step counter page. It holds a tile, a history view and a target-settings child view
 * model, all injected through the constructor, and fans WellbeingData updates out to each of them.
 * Initialization awaits the base class, then each child in turn for the step counter category,
 * then asks the data service to refresh, and finally records a page-visit tracking event. The
 * connection state decides whether a Bluetooth error popup is shown.
 */
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.StepCounter
{
    public partial class StepCounterDashboardViewModel : BaseDashboardViewModel
    {
        public TileViewModel StepCounter
        {
            get { return _stepCounter; }
            set { SetValue(ref _stepCounter, value, nameof(StepCounter)); }
        }

        public StepTargetSettingViewModel TargetSettingsViewModel
        {
            get { return _targetSettingsViewModel; }
            set { SetValue(ref _targetSettingsViewModel, value, nameof(TargetSettingsViewModel)); }
        }

        public StepCounterDashboardViewModel(IUiThreadService uiThreadService, IDataTrackingService dataTrackingService, IHearingSystemFeatureService hearingSystemFeatureService,
            IBleConnectionService bleConnectionService, IWellbeingDataService wellbeingDataService, IApplicationLifecycle applicationLifecycle, TileViewModel stepCounterTile,
            HistoryViewModel historyViewModel, ErrorViewModel errorViewModel, StepTargetSettingViewModel targetSettingsViewModel, ILocalizationService localizationService) 
                : base(uiThreadService, wellbeingDataService, bleConnectionService, hearingSystemFeatureService, dataTrackingService, 
                    applicationLifecycle, errorViewModel, historyViewModel, localizationService)
        {
            StepCounter = stepCounterTile;
            TargetSettingsViewModel = targetSettingsViewModel;
            // A local reference to the tracking service is kept for the page-visit event in
            // Initialize; the same service is also handed to the base class.
            _dataTrackingService = dataTrackingService;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The children are initialized one after another, only after the base initialization
            // has finished.
            await StepCounter.Initialize(TileType.StepCounter);
            await HistoryViewModel.Initialize(NormeVanCategory.StepCounter);
            await TargetSettingsViewModel.Initialize(NormeVanCategory.StepCounter);
            // ConfigureAwait(false) means the tracking call that follows may continue off the
            // original synchronization context.
            await _wellbeingDataService.RefreshData().ConfigureAwait(false);
            // Records a "WellbeingNormeVan" event whose single key, "StepCounterPageVisited", has
            // an empty value.
            await _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
            {
                { "StepCounterPageVisited", string.Empty }
            });
        }

        /// <summary>
        /// The same data instance is passed to the tile, the history and the target settings, in
        /// that order.
        /// </summary>
        public override void Update(WellbeingData wellbeingData)
        {
            StepCounter.Update(wellbeingData);
            HistoryViewModel.Update(wellbeingData);
            TargetSettingsViewModel.Update(wellbeingData);
        }

        public override void UpdateErrorVisibility(HearingSystemCommunicationState connectionState)
        {
            // The Bluetooth error is shown for every state other than Connected and hidden only
            // when connected.
            ErrorViewModel.Update(connectionState != HearingSystemCommunicationState.Connected, ErrorPopupType.BluetoothError);
        }
    }
}
