/*
 * Drives the hearing menu tile. Update reads today's and yesterday's entries for ActivityType from
 * the WellbeingData it is handed and turns them into two display strings. The dashboard command
 * opens the hearing activity page. The tile header is filled by the base class Initialize, which
 * relies on the MenuType this constructor sets.
 */
using System.Diagnostics.CodeAnalysis;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.Menu
{
    /// <summary>
    /// Menu tile showing today's listening time and its difference from yesterday. The activity it
    /// reads comes from ActivityType, which the constructor sets to Intensity (worn time).
    /// </summary>
    public class HearingActivityMenuTileViewModel :
        MenuTileViewModel
    {
        private string _comparedToYesterday;
        private string _dailyActivity;

        /// <summary>
        /// Read only by Update; a derived constructor, which runs after this one, can replace it.
        /// </summary>
        protected Activity ActivityType;

        public string DailyActivity
        {
            // Until Update runs, bindings see "00:00". The getter stores that default in the
            // field, so a later SetValue with "00:00" raises no change event.
            get => _dailyActivity ?? (_dailyActivity = "00:00");
            set => SetValue(ref _dailyActivity, value);
        }

        public string ComparedToYesterday
        {
            get => _comparedToYesterday ?? (_comparedToYesterday = "+00:00");
            set => SetValue(ref _comparedToYesterday, value);
        }

        public override IAsyncCommand NavigateToDashboardCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new AsyncCommand(async param =>
                {
                    await NavigationService.NavigateAsync($"/wellbeing.normevan/hearingactivity");
                });
            }
        }

        public HearingActivityMenuTileViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, INavigationService navigationService)
            : base(uiThreadService, localizationService, navigationService)
        {
            MenuType = MenuTileType.HearingActivity;
            ActivityType = Activity.Intensity;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            var dailyActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today, ActivityType);
            // The hh\:mm custom format shows only the hours and minutes components, so any whole
            // days in the duration are not part of the text.
            DailyActivity = dailyActivity.Duration.ToString("hh\\:mm");

            var dailyActivityYesterday = wellbeingData.ForActualPeriod(ActualPeriod.Yesterday, ActivityType);
            // Custom TimeSpan formats print no sign, so a negative difference formats as its
            // magnitude and the sign is added on the next line. Example: today 01:30 and yesterday
            // 02:10 give -00:40, formatted "00:40" and shown as "-00:40"; equal durations show
            // "+00:00".
            var duration = dailyActivity.Duration.Subtract(dailyActivityYesterday.Duration).ToString("hh\\:mm");
            ComparedToYesterday = (dailyActivity.Duration < dailyActivityYesterday.Duration ? "-" : "+") + duration;
        }
    }
}
