/*
 * Fills the fast movement tile on the physical activity dashboard. Update reads the
 * Activity.Activity entries for today and yesterday, shows today's duration as hh:mm and shows the
 * signed difference from yesterday. The constructor sets TileType so the base Initialize chooses
 * the fast movement title and the info popup shows the matching content.
 */
using System.Diagnostics.CodeAnalysis;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    public class FastMovementTileContentViewModel :
        TileContentViewModel
    {
        private string _comparedToYesterday;
        private string _dailyActivity;

        public string DailyActivity
        {
            // Defaults are cached in the field on first read until Update overwrites them.
            get => _dailyActivity ?? (_dailyActivity = "00:00");
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+00:00");
            set => SetValue(ref _comparedToYesterday, value);
        }

        public FastMovementTileContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IPopupNavigationService popupNavigationService, InfoPopupViewModel infoPopupViewModel)
            : base(uiThreadService, localizationService, popupNavigationService, infoPopupViewModel)
        {
            TileType = TileType.FastMovement;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var dailyActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Activity);
            DailyActivity = dailyActivity.Duration.ToString("hh\\:mm");

            var dailyActivityYesterday = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, Activity.Activity);
            // The formatted difference carries no sign of its own. For today 00:20 against
            // yesterday 00:50 it is "00:30", prefixed with "-" on the next line. A tie shows
            // "+00:00".
            var duration = dailyActivity.Duration.Subtract(dailyActivityYesterday.Duration).ToString("hh\\:mm");
            ComparedToYesterday = (dailyActivity.Duration < dailyActivityYesterday.Duration ? "-" : "+") + duration;
        }
    }
}
