/*
 * Builds the physical activity history shown for the selected period from two series: Resting
 * records, labelled moderate movement, and Activity records, labelled fast movement.
 * PrepareActivityChart fills the three formatted duration labels and MaxHour. DrawActivityChart
 * then reads MaxHour as the chart's upper bound, so preparation has to run before drawing for the
 * scale to match the data. Initialize loads the two series colours that GenerateSingleEntry
 * applies to each bar.
 */
using System;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Microcharts;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Component.Wellbeing.NormeVan.Charts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using System.Threading.Tasks;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    public partial class PhysicalActivityHistoryContentViewModel : HistoryContentViewModel
    {
        public int MaxHour
        {
            get => _maxHour;
            set => SetValue(ref _maxHour, value);
        } 

        public string FastMovementDuration
        {
            get => _fastMovementDuration;
            set => SetValue(ref _fastMovementDuration, value);
        }

        public string ModerateMovementDuration
        {
            get => _moderateMovementDuration;
            set => SetValue(ref _moderateMovementDuration, value);
        }

        public string OverallDurationLabel
        {
            get => _overallDurationLabel;
            set => SetValue(ref _overallDurationLabel, value);
        }

        /// <summary>
        /// These services are kept here because DrawActivityChart passes them to each new chart.
        /// </summary>
        public PhysicalActivityHistoryContentViewModel(IUiThreadService uiThreadService, IDeviceInformationService deviceInformationService,
            IColorRepository colorRepository, ILocalizationService localizationService) : base(uiThreadService,
            localizationService, deviceInformationService, colorRepository)
        {
            _deviceInformationService = deviceInformationService;
            _localizationService = localizationService;
        }

        /// <summary>
        /// Both colours must be loaded before any entries are generated, because
        /// GenerateSingleEntry reads them.
        /// </summary>
        public override async Task Initialize(NormeVanCategory normeVanCategory)
        {
            await base.Initialize(normeVanCategory);
            _physicalActivityColor = await ColorRepository.Retrieve(ColorKeys.PhysicalActivityColor);
            _alternatePhysicalActivityColor = await ColorRepository.Retrieve(ColorKeys.AlternatePhysicalActivityColor);
        }

        /// <summary>
        /// The duration labels are built from CurrentHistorySelection, but MaxHour uses the
        /// historicPeriod argument, so the two follow different periods if the values differ.
        /// </summary>
        protected override void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod)
        {
            CalculateMovementDurationForGivenHistoricPeriod(wellbeingData.ForHistoricPeriod(CurrentHistorySelection, Activity.Resting), wellbeingData.ForHistoricPeriod(CurrentHistorySelection, Activity.Activity));
            SetSelectedHistoryChartMaxHour(historicPeriod);
        }

        protected override async Task<Chart> DrawActivityChart()
        {
            // A chart is built and initialized even when no historic data exists; in that case it
            // is returned with none of the properties below set.
            var chart = new WellbeingPhysicalActivityHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService, ColorRepository);

            if (WellbeingHistoricData != null)
            {
                // Resting records become the chart's main Entries and Activity records become
                // FastMovementEntries.
                var moderateMovementEntries = GenerateEntries(Activity.Resting);
                var fastMovementEntries = GenerateEntries(Activity.Activity);
                chart.CurrentHistorySelection = CurrentHistorySelection;
                chart.Entries = moderateMovementEntries;
                chart.FastMovementEntries = fastMovementEntries;
                chart.BackgroundColor = SKColors.White;
                chart.LabelOrientation = Orientation.Horizontal;
                chart.MaxValue = MaxHour;
                chart.MinValue = 0;
                chart.ValueLabelOrientation = Orientation.Horizontal;
            }

            await chart.Initialize();
            return chart;
        }

        protected override Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity)
        {
            // The bar height is total hours as a float. The label shows whole hours and the minute
            // part, so 1 h 5 min gives "1:05 h" and 25 h 30 min gives "25:30 h". Text not in the
            // highlighted entry uses the secondary colour at alpha 180 of 255.
            var entry = new Entry((float) activityRecord.Duration.TotalHours)
            {
                TextColor = isHighlightedEntry
                    ? SKColors.Black
                    : SecondaryTextColor.ToSKColor().WithAlpha(180),
                ValueLabel = string.Join(" ",
                    new List<string> {$"{(int)activityRecord.Duration.TotalHours}:{activityRecord.Duration.Minutes:00}", "h"}),
                Label = GenerateXAxisLabelForHistoryEntry(activityRecord, CurrentHistorySelection),
                Color = activity == Activity.Resting ? _physicalActivityColor.ToSKColor() : _alternatePhysicalActivityColor.ToSKColor()
            };
            return entry;
        }

        /// <summary>
        /// For Day, the passed collections are ignored and today's single record per series is
        /// used. Other periods sum the passed collections. In both cases the overall label is the
        /// sum of the two raw millisecond totals, formatted once; for example, 30 min plus 45 min
        /// is formatted from 4,500,000 ms.
        /// </summary>
        private void CalculateMovementDurationForGivenHistoricPeriod(
            ICollection<ActivityRecord> moderateMovementHistoricRecords,
            ICollection<ActivityRecord> fastMovementHistoricRecords)
        {
            if (CurrentHistorySelection == HistoricPeriod.Day)
            {
                var currentDayModerateMovement =
                    WellbeingHistoricData.ForActualPeriod(ActualPeriod.Today, Activity.Resting);
                ModerateMovementDuration = CalculateDisplayedDuration(currentDayModerateMovement.Duration.TotalMilliseconds, CurrentHistorySelection);
                var currentDayFastMovement = WellbeingHistoricData.ForActualPeriod(ActualPeriod.Today, Activity.Activity);
                FastMovementDuration = CalculateDisplayedDuration(currentDayFastMovement.Duration.TotalMilliseconds, CurrentHistorySelection);

                var durationForGivenPeriod = currentDayModerateMovement.Duration.TotalMilliseconds +
                                             currentDayFastMovement.Duration.TotalMilliseconds;
                OverallDurationLabel = CalculateDisplayedDuration(durationForGivenPeriod, CurrentHistorySelection);
            }
            else
            { 
                // For week, month and year every record in the selected period is summed; an
                // empty collection sums to zero.
                var moderateMovementDuration = moderateMovementHistoricRecords.Sum(x => x.Duration.TotalMilliseconds);
                var fastMovementDuration = fastMovementHistoricRecords.Sum(x => x.Duration.TotalMilliseconds);

                ModerateMovementDuration = CalculateDisplayedDuration(moderateMovementDuration, CurrentHistorySelection);
                FastMovementDuration = CalculateDisplayedDuration(fastMovementDuration, CurrentHistorySelection);

                var durationForGivenPeriod = moderateMovementDuration + fastMovementDuration;
                OverallDurationLabel = CalculateDisplayedDuration(durationForGivenPeriod, CurrentHistorySelection);
            }
        }

        /// <summary>
        /// The chart ceiling is the larger of the period's default and the longest single record,
        /// rounded up to a whole hour. For a week with a longest record of 10.2 h this gives 11;
        /// with 3 h it stays at 9. A period missing from the dictionary makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private void SetSelectedHistoryChartMaxHour(HistoricPeriod historicPeriod)
        {
            var maxDurationAmongMovements = GetMaxDurationAmongMovements(historicPeriod);
            MaxHour = (int) Math.Ceiling(Math.Max(DefaultMaxValuesPerHistoricPeriod[historicPeriod],
                maxDurationAmongMovements));
        }

        /// <summary>
        /// Without historic data this returns 0, so the period default alone sets the ceiling.
        /// Otherwise it returns the longest single record in hours across both series.
        /// </summary>
        private double GetMaxDurationAmongMovements(HistoricPeriod historicPeriod)
        {
            if (WellbeingHistoricData == null)
            {
                return 0;
            }

            var moderateMovementHistoricRecords =
                WellbeingHistoricData.ForHistoricPeriod(historicPeriod, Activity.Resting);

            var fastMovementHistoricRecords =
                WellbeingHistoricData.ForHistoricPeriod(historicPeriod, Activity.Activity);

            // DefaultIfEmpty supplies a newly constructed record so that Max has an element and
            // does not throw on an empty series.
            var maxModerateMovementDuration = Math.Max(moderateMovementHistoricRecords
                .DefaultIfEmpty(new ActivityRecord()).Max(e => e.Duration.TotalHours),
                fastMovementHistoricRecords.DefaultIfEmpty(new ActivityRecord()).Max(e => e.Duration.TotalHours));
            return maxModerateMovementDuration;
        }

        /// <summary>
        /// These are the minimum chart ceilings in hours for each period, used as the floor in
        /// SetSelectedHistoryChartMaxHour; only these four periods have entries.
        /// </summary>
        static PhysicalActivityHistoryContentViewModel()
        {
            DefaultMaxValuesPerHistoricPeriod = new Dictionary<HistoricPeriod, int>()
            {
                {HistoricPeriod.Day, 2},
                {HistoricPeriod.Week, 9},
                {HistoricPeriod.Month, 63},
                {HistoricPeriod.Year, 252}
            };
        }
    }
}
