/*
 * Tile view model for hearing activity that shows today's duration and its difference from
 * yesterday as hh:mm text, recomputed from WellbeingData on each Update.
 */
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.HearingActivity
{
    public class HearingActivityTileContentViewModel : TileContentViewModel
    {
        private string _comparedToYesterday;
        private string _dailyActivity;

        public string DailyActivity
        {
            // Before the first update the tile shows 00:00, and the comparison below shows +00:00.
            // Each default is stored on first read.
            get => _dailyActivity ?? (_dailyActivity = "00:00");
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+00:00");
            set => SetValue(ref _comparedToYesterday, value);
        }

        public HearingActivityTileContentViewModel(IUiThreadService uiThreadService,
                                                   ILocalizationService localizationService,
                                                   IPopupNavigationService popupNavigationService,
                                                   InfoPopupViewModel infoPopupViewModel) 
            : base(uiThreadService, 
                   localizationService, 
                   popupNavigationService, 
                   infoPopupViewModel)
        {
            TileType = TileType.HearingActivity;
            ActivityType = Activity.Intensity;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var currentActivityRecord = wellbeingData.ForActualPeriod(ActualPeriod.Today, ActivityType);
            // The hh:mm format shows only the hours and minutes of the TimeSpan, so whole days are
            // dropped.
            DailyActivity = currentActivityRecord.Duration.ToString("hh\\:mm");

            var previousActivityRecord = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, ActivityType);
            // A custom TimeSpan format prints no sign, so a negative difference appears unsigned
            // here and the sign is added on the next line.
            var previousDurationDiffToTakenDuration = currentActivityRecord.Duration.Subtract(previousActivityRecord.Duration).ToString("hh\\:mm");
            // Today 1:30 and yesterday 2:00 give a difference of -0:30, shown as -00:30. Equal
            // durations show +00:00.
            ComparedToYesterday = (currentActivityRecord.Duration < previousActivityRecord.Duration ? "-" : "+") + previousDurationDiffToTakenDuration;
        }
    }
}
