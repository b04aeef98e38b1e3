/*
 * Backs the social activity dashboard page. It owns one tile and an info banner, and uses the
 * history and error views from BaseDashboardViewModel. Initialize sets each of these up for the
 * social category, refreshes wellbeing data and logs a page visit. Each Update is forwarded to the
 * tile and the history. UpdateErrorVisibility uses the Bluetooth state and the inherited
 * _ovdFeature to decide whether the tile is shown and which error the ErrorViewModel displays.
 */
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public class SocialActivityDashboardViewModel :
        BaseDashboardViewModel
    {
        private TileViewModel _socialActivity;
        private InfoBannerViewModel _infoBannerViewModel;
        private bool _tileVisibility;
        private IDataTrackingService _dataTrackingService;

        public bool TileVisibility
        {
            get => _tileVisibility;
            set => SetValue(ref _tileVisibility, value);
        }

        public TileViewModel SocialActivity
        {
            get => _socialActivity;
            set => SetValue(ref _socialActivity, value);
        }

        public InfoBannerViewModel InfoBannerViewModel
        {
            get => _infoBannerViewModel;
            set => SetValue(ref _infoBannerViewModel, value);
        }

        public SocialActivityDashboardViewModel(IUiThreadService uiThreadService, IDataTrackingService dataTrackingService, IHearingSystemFeatureService hearingSystemFeatureService, IBleConnectionService bleConnectionService, IWellbeingDataService wellbeingDataService, IApplicationLifecycle applicationLifecycle, TileViewModel socialActivityTile, InfoBannerViewModel infoBannerViewModel, HistoryViewModel historyViewModel, ErrorViewModel errorViewModel, ILocalizationService localizationService)
            : base(uiThreadService, wellbeingDataService, bleConnectionService, hearingSystemFeatureService, dataTrackingService, applicationLifecycle, errorViewModel, historyViewModel, localizationService)
        {
            SocialActivity = socialActivityTile;
            InfoBannerViewModel = infoBannerViewModel;
            _dataTrackingService = dataTrackingService;
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            // The tile is told its type here, which builds its content view model; this must
            // finish before Update can reach that content.
            await SocialActivity.Initialize(TileType.SocialActivity);
            await HistoryViewModel.Initialize(NormeVanCategory.SocialActivity);
            await InfoBannerViewModel.Initialize(NormeVanCategory.SocialActivity);
            // With ConfigureAwait(false), the tracking call below may continue off the calling
            // context. Property notifications still reach the UI thread through UiThreadService.
            await _wellbeingDataService.RefreshData().ConfigureAwait(false);

            await _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
            {
                {"SocialActivityPageVisited", string.Empty}
            });
        }

        public override void Update(WellbeingData wellbeingData)
        {
            SocialActivity.Update(wellbeingData);

            // The info banner is not updated from data here.
            HistoryViewModel.Update(wellbeingData);
        }

        public override void UpdateErrorVisibility(HearingSystemCommunicationState bleConnectionStatus)
        {
            // Checks run in priority order, so a missing connection wins over the feature check.
            // With no connection the tile stays visible behind the Bluetooth error.
            if (bleConnectionStatus != HearingSystemCommunicationState.Connected)
            {
                TileVisibility = true;
                ErrorViewModel.Update(true, ErrorPopupType.BluetoothError);
                return;
            }

            // A feature that was never fetched is treated like one that is not available: the tile
            // is hidden and the OVD error is shown.
            if (_ovdFeature == null || _ovdFeature.Status != FeatureStatus.Available)
            {
                TileVisibility = false;
                ErrorViewModel.Update(true, ErrorPopupType.OvdError);
                return;
            }

            // The error is cleared only when the device is connected and the feature is Available.
            TileVisibility = true;
            ErrorViewModel.ShowError = false;
        }
    }
}
