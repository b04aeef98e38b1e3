/*
 * Works like the fast movement tile but reads the Activity.Resting entries. Update formats today's
 * duration and its signed difference from yesterday. TileType selects the moderate movement title
 * and info popup in the base class.
 */
using System.Diagnostics.CodeAnalysis;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    public class ModerateMovementTileContentViewModel :
        TileContentViewModel
    {
        private string _comparedToYesterday;
        private string _dailyActivity;

        public string DailyActivity
        {
            get => _dailyActivity ?? (_dailyActivity = "00:00");
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+00:00");
            set => SetValue(ref _comparedToYesterday, value);
        }

        public ModerateMovementTileContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IPopupNavigationService popupNavigationService, InfoPopupViewModel infoPopupViewModel)
            : base(uiThreadService, localizationService, popupNavigationService, infoPopupViewModel)
        {
            TileType = TileType.ModerateMovement;
            // Update below queries Activity.Resting directly rather than reading this field.
            ActivityType = Activity.Resting;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var dailyActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Resting);
            DailyActivity = dailyActivity.Duration.ToString("hh\\:mm");

            var dailyActivityYesterday = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, Activity.Resting);
            var duration = dailyActivity.Duration.Subtract(dailyActivityYesterday.Duration).ToString("hh\\:mm");
            // The sign comes from comparing the raw durations, because the hh\:mm format of the
            // difference prints only its magnitude. For example, today 02:00 and yesterday 01:15
            // give "+00:45".
            ComparedToYesterday = (dailyActivity.Duration < dailyActivityYesterday.Duration ? "-" : "+") + duration;
        }
    }
}
