/*
 * Shows today's social activity level on a tile and forwards it to a progress bar with a fixed
 * maximum of 4. A level of 3, for example, fills three of four steps and leaves an inverse of 1.
 * The activity type is fixed in the constructor, and each Update rereads the daily level from the
 * supplied data.
 */
using Component.Contracts;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan.Charts;
using Microcharts;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    // The container for relevant information for a social activity tile.
    public class SocialActivityTileContentViewModel : TileContentViewModel
    {
        private const int SocialActivityMaxProgressValue = 4;
        private int _level;
        private ProgressBarViewModel _progressBarViewModel;
        public int Level
        {
            get => _level;
            set => SetValue(ref _level, value);
        }
        public ProgressBarViewModel ProgressBarViewModel
        {
            get => _progressBarViewModel;
            set => SetValue(ref _progressBarViewModel, value);
        }
        
        public SocialActivityTileContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IPopupNavigationService popupNavigationService, 
            InfoPopupViewModel infoPopupViewModel, ProgressBarViewModel progressBarViewModel)
            : base(uiThreadService, localizationService, popupNavigationService, infoPopupViewModel)
        {
            ActivityType = Activity.SocialActivity;
            ProgressBarViewModel = progressBarViewModel;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            // The supplied data is read without a null check, while the progress bar below is
            // optional and skipped when absent.
            Level = wellbeingData.ForActualPeriod(ActualPeriod.Daily, Activity.SocialActivity).Level;
            
            ProgressBarViewModel?.Update(Level, SocialActivityMaxProgressValue);
        }
    }
}
