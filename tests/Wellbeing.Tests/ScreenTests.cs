using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel;
using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
using Component.Wellbeing.NormeVan.ViewModel.Menu;
using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
using Component.Wellbeing.NormeVan.ViewModel.StepCounter;
using SkiaSharp;
using Xunit;

namespace Wellbeing.Tests
{
    /// <summary>
    /// The wellbeing view models read what the data layer computed from the sample packages.
    /// </summary>
    [Collection(nameof(Env))]
    public class ScreenTests
    {
        public ScreenTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public async Task Tiles_and_menu_tiles_show_the_computed_figures()
        {
            var data = await DataTests.SampleData();
            var moderate = Env.Get<ModerateMovementTileContentViewModel>();
            var fast = Env.Get<FastMovementTileContentViewModel>();
            var hearing = Env.Get<HearingActivityTileContentViewModel>();
            var steps = Env.Get<StepCounterTileContentViewModel>();
            var social = Env.Get<SocialActivityTileContentViewModel>();
            var movementMenu = Env.Get<MovementMenuTileViewModel>();
            var hearingMenu = Env.Get<HearingActivityMenuTileViewModel>();
            var socialMenu = Env.Get<SocialMenuTileViewModel>();
            var stepsMenu = Env.Get<StepCounterMenuTileViewModel>();

            foreach (var tile in new TileContentViewModel[] { moderate, fast, hearing, steps, social }) tile.Update(data);
            foreach (var tile in new MenuTileViewModel[] { movementMenu, hearingMenu, socialMenu, stepsMenu }) tile.Update(data);

            Assert.Equal(("00:30", "+00:18"), (moderate.DailyActivity, moderate.ComparedToYesterday));
            Assert.Equal("00:15", fast.DailyActivity);
            Assert.Equal(("01:00", "+00:48"), (hearing.DailyActivity, hearing.ComparedToYesterday));
            Assert.Equal(("3,500", "+3,500"), (steps.DailyActivity, steps.ComparedToYesterday));
            Assert.Equal(2, social.Level);
            Assert.Equal(2, social.ProgressBarViewModel.ProgressBarStatus);
            Assert.Equal(("00:30", "00:15"), (movementMenu.DailyModerateActivity, movementMenu.DailyFastActivity));
            Assert.Equal("01:00", hearingMenu.DailyActivity);
            Assert.Equal("WellbeingNormeVan_Social_Medium_Level", socialMenu.DailyActivity);
            Assert.Equal("3,500", stepsMenu.DailyActivity);
        }

        [Theory]
        [InlineData(NormeVanCategory.PhysicalActivity)]
        [InlineData(NormeVanCategory.SocialActivity)]
        [InlineData(NormeVanCategory.HearingActivity)]
        [InlineData(NormeVanCategory.StepCounter)]
        public async Task Every_history_period_draws_the_computed_entries(NormeVanCategory category)
        {
            var data = await DataTests.SampleData();
            var history = Env.Get<HistoryViewModel>();
            await history.Initialize(category);
            history.Update(data);

            foreach (var period in new[] { HistoricPeriod.Day, HistoricPeriod.Week, HistoricPeriod.Month, HistoricPeriod.Year })
            {
                history.HandlePeriodChange.Execute(period);

                var chart = history.ActivityChartView;
                Assert.Equal(period, history.CurrentHistorySelection);
                Assert.Equal(data.ForHistoricPeriod(period, Activity.Steps).Count + 1, chart.Entries.Count());
                using (var bitmap = new SKBitmap(400, 300))
                using (var canvas = new SKCanvas(bitmap))
                {
                    chart.Draw(canvas, 400, 300);
                }
            }

            history.HandlePeriodChange.Execute(HistoricPeriod.Day);
            var todayValue = history.ActivityChartView.Entries.First().Value;
            var expected = category == NormeVanCategory.PhysicalActivity ? 0.5f : category == NormeVanCategory.HearingActivity ? 1f
                : category == NormeVanCategory.SocialActivity ? 2f : 3500f;
            Assert.Equal(expected, todayValue, 3);
        }

        /// <summary>Older firmware hides the tile (the job test connects aids with 10.20.30, which shows it).</summary>
        [Theory]
        [InlineData("10.20.29", false)]
        public async Task Step_counter_tile_needs_firmware_10_20_30(string firmware, bool shown)
        {
            var menu = Env.Get<MainMenuViewModel>();
            Env.Device.Firmware = firmware;
            Env.Config.Values.Remove(ConfigurationKeys.StepCounterFeatureEnabled.Id);

            menu.ConnectionStateChanged(HearingSystemCommunicationState.Connected);
            await Wait.Until(() => Env.Config.Values.ContainsKey(ConfigurationKeys.StepCounterFeatureEnabled.Id));

            Assert.Equal(shown, menu.MenuItems.OfType<StepCounterMenuTileViewModel>().Any());
            Assert.Equal(shown, await Env.Config.GetConfiguration(ConfigurationKeys.StepCounterFeatureEnabled));
            Assert.False(menu.ShowError);
        }

        /// <summary>The hearing target and its switch (the job test sets the movement target).</summary>
        [Fact]
        public async Task Hearing_target_and_its_switch_are_saved_through_the_configuration()
        {
            var card = Env.Get<ActivityTargetSettingsViewModel>();
            await card.Initialize(NormeVanCategory.HearingActivity);
            var popup = Env.Get<ActivityTargetSettingsPopupViewModel>();
            await popup.Initialize(NormeVanCategory.HearingActivity);

            Assert.Equal("09:00", popup.SelectedItem);
            popup.SelectedItem = "07:30";
            popup.TargetSettingsEnabled = false;
            popup.SaveCommand.Execute(null);

            Assert.Equal(TimeSpan.FromHours(7.5), await Env.Config.GetConfiguration(ConfigurationKeys.HearingActivityTargetSettings));
            Assert.False(await Env.Config.GetConfiguration(ConfigurationKeys.HearingActivityTargetSettingsEnabled));
            Assert.Equal("07:30", card.TargetLabel);
            Assert.False(card.TargetSettingsEnabled);
        }

        [Fact]
        public async Task Step_target_progress_reads_todays_steps()
        {
            var card = Env.Get<StepTargetSettingViewModel>();
            await card.Initialize(NormeVanCategory.StepCounter);
            var popup = Env.Get<StepTargetSettingsPopupViewModel>();
            await popup.Initialize(NormeVanCategory.StepCounter);
            popup.SelectedItem = "7,000";
            popup.SaveCommand.Execute(null);

            card.Update(await DataTests.SampleData());

            Assert.Equal(7000, await Env.Config.GetConfiguration(ConfigurationKeys.StepCounterTargetSettings));
            Assert.Equal(("3,500", "7,000"), (card.CurrentProgressLabel, card.TargetLabel));
            Assert.Equal("WellbeingNormeVan_TargetSettings_MotivationalMessage2", card.TargetMotivationalMessage);
        }
    }
}
