/*
 * Shows today's social activity level on a tile, both as a number and as a progress bar. The
 * constructor marks the tile as the social activity tile for interaction data. Each Update call
 * recomputes Level and passes it to the progress bar.
 */
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class SocialActivityTileContentViewModel : TileContentViewModel
    {
        public int Level
        {
            get { return _level; }
            set { SetValue(ref _level, value); }
        }

        public ProgressBarViewModel ProgressBarViewModel
        {
            get { return _progressBarViewModel; }
            set { SetValue(ref _progressBarViewModel, value); }
        }

        public SocialActivityTileContentViewModel(IUiThreadService uiThreadService,
            ILocalizationService localizationService,
            IPopupNavigationService popupNavigationService,
            InfoPopupViewModel infoPopupViewModel,
            ProgressBarViewModel progressBarViewModel) : base(uiThreadService, localizationService,
            popupNavigationService, infoPopupViewModel)
        {
            TileType = TileType.SocialActivity;
            ActivityType = Contracts.Models.Activity.Interaction;
            ProgressBarViewModel = progressBarViewModel;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            // Only today's interaction record counts; when there is none, the level is 0.
            Level = wellbeingData.ForActualPeriod(ActualPeriod.Today, Contracts.Models.Activity.Interaction)?.Level ?? 0;

            // Scaled out of 4, the same maximum the history chart uses. The call is skipped when
            // no progress bar view model was supplied.
            ProgressBarViewModel?.Update(Level, 4);
        }
    }
}
