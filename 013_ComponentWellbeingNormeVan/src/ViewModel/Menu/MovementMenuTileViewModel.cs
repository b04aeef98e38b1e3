/*
 * Feeds the movement menu tile two durations, both for today only. DailyFastActivity comes from
 * the Activity.Activity entry and DailyModerateActivity from the Activity.Resting entry, each
 * formatted as hh:mm. The dashboard command opens the physical activity page. The constructor sets
 * MenuType so the base Initialize picks the movement title.
 */
using System.Diagnostics.CodeAnalysis;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.Menu
{
    public class MovementMenuTileViewModel :
        MenuTileViewModel
    {
        private string _dailyFastActivity;
        private string _dailyModerateActivity;

        public string DailyFastActivity
        {
            // Both getters fall back to "00:00" and cache it in the field until Update supplies
            // real values.
            get => _dailyFastActivity ?? (_dailyFastActivity = "00:00");
            set => SetValue(ref _dailyFastActivity, value);
        }

        public string DailyModerateActivity
        {
            get => _dailyModerateActivity ?? (_dailyModerateActivity = "00:00");
            set => SetValue(ref _dailyModerateActivity, value);
        }

        public override IAsyncCommand NavigateToDashboardCommand
        {
            get
            {
                // Built afresh on every read of the property.
                return new AsyncCommand(async param =>
                {
                    await NavigationService.NavigateAsync($"/wellbeing.normevan/physicalactivity");

                });
            }
        }

        public MovementMenuTileViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService,
            INavigationService navigationService) : base(uiThreadService, localizationService, navigationService)
        {
            MenuType = MenuTileType.Movement;
        }

        public override void Update(WellbeingData wellbeingData)
        {
            // This tile makes no comparison with yesterday. The hh\:mm format leaves out any days
            // component.
            var dailyFastActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today,
                Activity.Activity);
            DailyFastActivity = dailyFastActivity.Duration.ToString("hh\\:mm");

            var dailyModerateActivity = wellbeingData.ForActualPeriod(ActualPeriod.Today,
                Activity.Resting);
            DailyModerateActivity = dailyModerateActivity.Duration.ToString("hh\\:mm");
        }
    }
}
