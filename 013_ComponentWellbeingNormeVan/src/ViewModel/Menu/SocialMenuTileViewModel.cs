/*
 * Drives the social menu tile. Update turns today's Activity.Interaction level into a localized
 * low, medium, high or very high label. Initialize hooks the tile to a hearing system feature so a
 * warning can be shown when that feature stops being available. Order in Initialize matters:
 * base.Initialize sets the header, the feature is then fetched and its StatusChanged event wired,
 * and only then is OvdErrorPopupCommand created, so the command stays null until Initialize
 * finishes. A warning is raised by setting ShowOvdError and logging a tracking event; on request,
 * a shared error popup is opened.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.Menu
{
    public class SocialMenuTileViewModel :
        MenuTileViewModel
    {
        private string _dailyActivity;
        private bool _showOvdError;
        /// <summary>
        /// Kept here as well because the base class's copy is private and this class needs it for
        /// the level labels.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ErrorPopupViewModel _errorPopupViewModel;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IHearingSystemFeatureService _hearingSystemFeatureService;
        private readonly IDataTrackingService _dataTrackingService;
        /// <summary>
        /// Set in Initialize and used there to attach the status handler.
        /// </summary>
        private IHearingSystemFeature _ovdFeature;

        public IAsyncCommand OvdErrorPopupCommand { get; private set; }

        public SocialMenuTileViewModel(
            IUiThreadService uiThreadService, 
            ILocalizationService localizationService, 
            IPopupNavigationService popupNavigationService, 
            INavigationService navigationService, 
            IHearingSystemFeatureService hearingSystemFeatureService, 
            IDataTrackingService dataTrackingService, 
            ErrorPopupViewModel errorPopupViewModel)
            : base(uiThreadService, localizationService, navigationService)
        {
            _localizationService = localizationService;
            _errorPopupViewModel = errorPopupViewModel;
            _popupNavigationService = popupNavigationService;
            _hearingSystemFeatureService = hearingSystemFeatureService;
            _dataTrackingService = dataTrackingService;
            MenuType = MenuTileType.SocialActivity;
        }

        public override IAsyncCommand NavigateToDashboardCommand
        {
            get
            {
                return new AsyncCommand(async param =>
                {
                    await NavigationService.NavigateAsync($"/wellbeing.normevan/socialactivity");
                });
            }
        }

        public string DailyActivity
        {
            // Before any Update the label defaults to the low-level text, the same one that levels
            // 0 and 1 map to.
            get => _dailyActivity ?? (_dailyActivity = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_Low_Level"));
            set => SetValue(ref _dailyActivity, value);
        }

        public bool ShowOvdError
        {
            get => _showOvdError;
            set => SetValue(ref _showOvdError, value);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            _ovdFeature = await _hearingSystemFeatureService.GetHearingSystemFeature("OvdTrainingHearingSystemFeature");
            // Removing before adding keeps a single subscription if Initialize runs more than once
            // and the service hands back the same feature object.
            _ovdFeature.StatusChanged -= OnOvdFeatureStatusChanged;
            _ovdFeature.StatusChanged += OnOvdFeatureStatusChanged;
            InitializeCommands();
        }

        private void OnOvdFeatureStatusChanged(object sender, FeatureStatusChangedEventArgs e)
        {
            // The flag follows each status change: any status other than Available shows the
            // warning, and Available hides it. Only changes are handled here; the status at
            // subscription time is not read.
            ShowOvdError = e.Status != FeatureStatus.Available;

            // A tracking event is sent on every change that leaves the warning shown, so repeated
            // non-available statuses log repeatedly.
            if (ShowOvdError)
            {
               _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
                {
                    { "NormeVanOvdWarningShown", string.Empty }
                });
            }
        }
        public override void Update(WellbeingData wellbeingData)
        {
            var dailyActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Interaction);
            // A null entry for today counts as level 0 and so shows the low label.
            int level = dailyActivity?.Level ?? 0;

            switch (level)
            {
                case 0:
                case 1:
                    DailyActivity = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_Low_Level");
                    break;
                case 2:
                    DailyActivity = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_Medium_Level");
                    break;
                case 3:
                    DailyActivity = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_High_Level");
                    break;
                case 4:
                    DailyActivity =
                        _localizationService.GetLocalizedString("WellbeingNormeVan_Social_VeryHigh_Level");
                    break;
                // Levels above 4 or below 0 make Update throw.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitializeCommands()
        {
            OvdErrorPopupCommand = new AsyncCommand(async param =>
            {
                // The popup view model is injected and shared, so its type is set on each
                // execution just before the popup is shown.
                _errorPopupViewModel.ErrorPopupType = ErrorPopupType.OvdError;
                await _popupNavigationService.ShowPopupAsync("/wellbeing.normevan/normevanpopup", _errorPopupViewModel, true);
            });
        }
    }
}
