/*
 * Shows a user's hearing-activity (intensity) history as a bar chart along with a total
 * wearing-time figure. It plugs into the HistoryContentViewModel base through overrides.
 * PrepareActivityChart sets HearingActivityValue and MaxHour from WellbeingHistoricData.
 * DrawActivityChart then builds entries through GenerateSingleEntry and caps the chart's y-axis at
 * MaxHour. Initialize loads the bar color, so entries built before it finishes get a default
 * Color.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Charts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts;
using SkiaSharp;
using Activity = Component.Wellbeing.Contracts.Models.Activity;

namespace Component.Wellbeing.NormeVan.ViewModel.HearingActivity
{
    public class HearingActivityHistoryContentViewModel : HistoryContentViewModel
    {
        /// <summary>
        /// Baseline y-axis ceilings in hours for each period. They are used as the whole ceiling
        /// when a period has no records, and as a floor otherwise.
        /// </summary>
        private static readonly Dictionary<HistoricPeriod, int> DefaultMaxValuesPerHistoricPeriod = new Dictionary<HistoricPeriod, int>
        {
            { HistoricPeriod.Day, 3 },
            { HistoricPeriod.Week, 9 },
            { HistoricPeriod.Month, 63 },
            { HistoricPeriod.Year, 252 }
        };

        private readonly IDeviceInformationService _deviceInformationService;
        private readonly ILocalizationService _localizationService;
        private int _maxHour;
        private string _hearingActivityValue;
        private Color _hearingActivityColor;

        public int MaxHour
        {
            get => _maxHour;
            set => SetValue(ref _maxHour, value);
        }

        public string HearingActivityValue
        {
            get => _hearingActivityValue;
            set => SetValue(ref _hearingActivityValue, value);
        }

        public HearingActivityHistoryContentViewModel(IUiThreadService uiThreadService, IDeviceInformationService deviceInformationService, IColorRepository colorRepository, ILocalizationService localizationService) : base(uiThreadService, localizationService, deviceInformationService, colorRepository)
        {
            // Placeholder text shown until PrepareActivityChart computes a real duration.
            _hearingActivityValue = "00:00h";
            _deviceInformationService = deviceInformationService;
            _localizationService = localizationService;
        }

        public override async Task Initialize(NormeVanCategory normeVanCategory)
        {
            await base.Initialize(normeVanCategory);
            // The color is cached because GenerateSingleEntry reads it synchronously for every
            // entry.
            _hearingActivityColor = await ColorRepository.Retrieve(ColorKeys.HearingActivityColor);
        }

        protected override void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod)
        {
            // The displayed total uses CurrentHistorySelection, while the axis ceiling uses the
            // historicPeriod argument.
            CalculateWearingTimeForGivenHistoricPeriod(WellbeingHistoricData.ForHistoricPeriod(CurrentHistorySelection, Activity.Intensity));
            SetSelectedHistoryChartMaxHour(historicPeriod);
        }

        protected override async Task<Chart> DrawActivityChart()
        {
            var hearingActivityEntries = GenerateEntries(Activity.Intensity);

            // MaxValue takes whatever MaxHour holds at this point, so the y-axis reflects the last
            // SetSelectedHistoryChartMaxHour call.
            var hearingActivityChart = new WellbeingHearingActivityHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService, ColorRepository)
            {
                CurrentHistorySelection = CurrentHistorySelection,
                Entries = hearingActivityEntries,
                BackgroundColor = SKColors.White,
                LabelOrientation = Orientation.Horizontal,
                MaxValue = MaxHour,
                MinValue = 0,
                ValueLabelOrientation = Orientation.Horizontal
            };
            await hearingActivityChart.Initialize();
            return hearingActivityChart;
        }

        protected override Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity)
        {
            // The bar height is in fractional hours. A duration of 2h05m gives a value of about
            // 2.083 and the label "2:05 h", because string.Join puts a space before "h".
            return new Entry((float)activityRecord.Duration.TotalHours)
            {
                TextColor = isHighlightedEntry ? SKColors.Black : SecondaryTextColor.ToSKColor().WithAlpha(180),
                ValueLabel = string.Join(" ", new List<string> { $"{(int)activityRecord.Duration.TotalHours}:{activityRecord.Duration.Minutes:00}", "h" }),
                Label = GenerateXAxisLabelForHistoryEntry(activityRecord, CurrentHistorySelection),
                Color = _hearingActivityColor.ToSKColor()
            };
        }

        private void CalculateWearingTimeForGivenHistoricPeriod(ICollection<ActivityRecord> currentHistoryEntries)
        {
            // The Day view shows only today's record instead of summing the period's entries.
            if (CurrentHistorySelection == HistoricPeriod.Day)
            {
                var todayRecord = WellbeingHistoricData.ForActualPeriod(ActualPeriod.Today, Activity.Intensity);
                HearingActivityValue = CalculateDisplayedDuration(todayRecord.Duration.TotalMilliseconds, CurrentHistorySelection);
                return;
            }

            // Durations are summed in milliseconds, so an empty collection yields 0.
            var sum = currentHistoryEntries.Sum(x => x.Duration.TotalMilliseconds);
            HearingActivityValue = CalculateDisplayedDuration(sum, CurrentHistorySelection);
        }

        private void SetSelectedHistoryChartMaxHour(HistoricPeriod historicPeriod)
        {
            // With no records, the default ceiling stands, and Max below is never called on an
            // empty sequence.
            if (!WellbeingHistoricData.ForHistoricPeriod(historicPeriod, Activity.Intensity).Any())
            {
                MaxHour = DefaultMaxValuesPerHistoricPeriod[historicPeriod];
                return;
            }

            var maxValue = WellbeingHistoricData.ForHistoricPeriod(historicPeriod, Activity.Intensity).Select(e => e.Duration.TotalHours).Max();

            // The ceiling is the larger of the default and the longest record, rounded up to a
            // whole hour. For Week, a longest record of 10.2 h gives Max(9, 10.2) = 10.2, which
            // rounds up to 11. A longest record of 4 h leaves the ceiling at 9.
            MaxHour = (int)Math.Ceiling(Math.Max(DefaultMaxValuesPerHistoricPeriod[historicPeriod], maxValue));
        }
    }
}
