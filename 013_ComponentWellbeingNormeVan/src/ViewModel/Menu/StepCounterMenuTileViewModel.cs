/*
 * Menu tile view model for the step counter. Update reads today's and yesterday's step records and
 * exposes today's count and the signed difference as culture-formatted text. The dashboard command
 * navigates to the step counter page.
 */
using System.Globalization;
using System.Threading.Tasks;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.Menu
{
    public class StepCounterMenuTileViewModel : MenuTileViewModel
    {
        private string _comparedToYesterday;
        private string _dailyActivity;

        public string DailyActivity
        {
            // This stays null until the first Update, unlike ComparedToYesterday, which defaults
            // to +0.
            get => _dailyActivity;
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+0");
            set => SetValue(ref _comparedToYesterday, value);
        }

        /// <summary>
        /// Every read of this property creates a new command instance.
        /// </summary>
        public override IAsyncCommand NavigateToDashboardCommand => new AsyncCommand(NavigateToDashboard);

        public StepCounterMenuTileViewModel(IUiThreadService uiThreadService,
                                            ILocalizationService localizationService,
                                            INavigationService navigationService)
            : base(uiThreadService, localizationService, navigationService)
        {
            MenuType = MenuTileType.StepCounter;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var currentActivityRecord = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Steps);
            var previousActivityRecord = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, Activity.Steps);
            DailyActivity = currentActivityRecord.StepCount.ToString("N0", CultureInfo.CurrentCulture);

            // Both counts are widened to long before subtracting. Only the magnitude is kept
            // because the sign is added separately.
            var yesterdayCountMinusTodaysCount = System.Math.Abs(System.Convert.ToInt64(currentActivityRecord.StepCount)
                - System.Convert.ToInt64(previousActivityRecord.StepCount));

            // 8,000 steps today and 10,500 yesterday give -2,500; equal counts give +0.
            ComparedToYesterday =
                (currentActivityRecord.StepCount < previousActivityRecord.StepCount ? "-" : "+")
                + yesterdayCountMinusTodaysCount.ToString("N0", CultureInfo.CurrentCulture);
        }

        private async Task NavigateToDashboard(object param)
        {
            await NavigationService.NavigateAsync("/wellbeing.normevan/stepcounter");
        }
    }
}
