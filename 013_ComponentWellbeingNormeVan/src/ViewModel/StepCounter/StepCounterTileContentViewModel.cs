/*
 * Fills the step counter tile. Update reads today's and yesterday's Activity.Steps entries. It
 * shows today's count with the culture's group separators and a signed difference from yesterday.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.StepCounter
{
    public class StepCounterTileContentViewModel :
        TileContentViewModel
    {
        private string _dailyActivity;
        private string _comparedToYesterday;

        public StepCounterTileContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IPopupNavigationService popupNavigationService, InfoPopupViewModel infoPopupViewModel)
            : base(uiThreadService, localizationService, popupNavigationService, infoPopupViewModel)
        {
            TileType = TileType.StepCounter;
        }

        public string DailyActivity
        {
            // There is no default: DailyActivity stays null until the first Update, unlike
            // ComparedToYesterday, which falls back to "+0".
            get => _dailyActivity;
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+0");
            set => SetValue(ref _comparedToYesterday, value);
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var dailyActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Steps);
            var dailyActivityYesterday = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, Activity.Steps);

            // "N0" formats whole numbers with the current culture's group separator, for example
            // 12345 as "12,345" in an English culture.
            DailyActivity = dailyActivity.StepCount.ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
            // Both counts are widened to 64-bit before subtracting and the absolute value is
            // taken; the sign is chosen on the next line. Example: today 8000 and yesterday 10500
            // give 2500, shown as "-2,500".
            var compare = Math.Abs(Convert.ToInt64(dailyActivity.StepCount) - Convert.ToInt64(dailyActivityYesterday.StepCount));
            ComparedToYesterday = (dailyActivity.StepCount < dailyActivityYesterday.StepCount ? "-" : "+") + compare.ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
