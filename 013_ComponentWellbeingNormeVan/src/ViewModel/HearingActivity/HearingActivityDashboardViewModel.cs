/*
 * Sets up and refreshes the hearing activity dashboard, which groups a tile, a history view, an
 * info banner and target settings under the hearing activity category. Initialize first runs the
 * base setup. It then initializes each child one after another, refreshes the wellbeing data and
 * records a page-visit tracking event. Update sends each new WellbeingData to the tile, the
 * history and the target settings. The Bluetooth error popup follows the hearing system connection
 * state.
 */
using Component.Contracts;
using Component.Wellbeing.Contracts;
using Component.Wellbeing.Contracts.Models;
using System.Threading.Tasks;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Services;
using Component.Wellbeing.NormeVan.Helper;


namespace Component.Wellbeing.NormeVan.ViewModel.HearingActivity
{
    public partial class HearingActivityDashboardViewModel : BaseDashboardViewModel
    {
        public InfoBannerViewModel InfoBannerViewModel
        {
            get => _infoBannerViewModel;
            set => SetValue(ref _infoBannerViewModel, value);
        }

        public TileViewModel HearingActivity
        {
            get => _hearingActivity;
            set => SetValue(ref _hearingActivity, value);
        }

        public ActivityTargetSettingsViewModel TargetSettingsViewModel
        {
            get => _targetSettingsViewModel;
            set => SetValue(ref _targetSettingsViewModel, value);
        }

        public HearingActivityDashboardViewModel(IUiThreadService uiThreadService, IDataTrackingService dataTrackingService,
            IHearingSystemFeatureService hearingSystemFeatureService, IBleConnectionService bleConnectionService,
            IWellbeingDataService wellbeingDataService, IApplicationLifecycle applicationLifecycle, TileViewModel hearingActivityTile, HistoryViewModel historyViewModel, ErrorViewModel errorViewModel, InfoBannerViewModel infoBannerViewModel, ActivityTargetSettingsViewModel targetSettingsViewModel, ILocalizationService localizationService) : base(uiThreadService, wellbeingDataService, bleConnectionService, hearingSystemFeatureService, dataTrackingService, applicationLifecycle, errorViewModel, historyViewModel, localizationService)
        {
            // Target settings are written straight to the backing field, while the tile and info
            // banner below go through their property setters and so through SetValue.
            _targetSettingsViewModel = targetSettingsViewModel;
            HearingActivity = hearingActivityTile;
            InfoBannerViewModel = infoBannerViewModel;
            _dataTrackingService = dataTrackingService;
        }

        /// <summary>
        /// Each child is awaited in turn after the base, so the children are initialized before
        /// RefreshData runs. Because RefreshData uses ConfigureAwait(false), the tracking code
        /// after it may resume off the original synchronization context.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await HearingActivity.Initialize(TileType.HearingActivity);
            await HistoryViewModel.Initialize(NormeVanCategory.HearingActivity);
            await InfoBannerViewModel.Initialize(NormeVanCategory.HearingActivity);
            await TargetSettingsViewModel.Initialize(NormeVanCategory.HearingActivity);
            await _wellbeingDataService.RefreshData().ConfigureAwait(false);
            // The event carries the page-visit key with an empty string as its value.
            var trackingEvent = new DataTrackingEvent("WellbeingNormeVan");
            trackingEvent.Add("HearingActivityPageVisted", string.Empty);
            await _dataTrackingService.TrackEvent(trackingEvent);
        }

        /// <summary>
        /// Only these three children receive new data here; the info banner is initialized but
        /// never updated by this method.
        /// </summary>
        public override void Update(WellbeingData wellbeingData)
        {
            HearingActivity.Update(wellbeingData);
            HistoryViewModel.Update(wellbeingData);
            TargetSettingsViewModel.Update(wellbeingData);
        }

        public override void UpdateErrorVisibility(HearingSystemCommunicationState connectionState)
        {
            // Any state other than Connected shows the Bluetooth error popup; Connected hides it.
            ErrorViewModel.Update(connectionState != HearingSystemCommunicationState.Connected,
                ErrorPopupType.BluetoothError);
        }
    }
}
