/*
 * Builds the step-count history chart. It formats the total steps for the selected period, chooses
 * the chart's upper axis value, and turns each activity record into a chart entry.
 * PrepareActivityChart sets TotalStepCount and MaxSteps. DrawActivityChart reads MaxSteps and the
 * generated entries to build a WellbeingStepCounterHistoryChart, so preparation should run before
 * drawing for the axis range to match the data. The step color is loaded in Initialize after base
 * initialization and is applied to every entry.
 */
using System.Threading.Tasks;
using System;
using Component.Wellbeing.NormeVan.Extensions;
using System.Globalization;
using Component.Wellbeing.NormeVan.Helper;
using System.Drawing;
using Microcharts;
using SkiaSharp;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Charts;
using System.Collections.Generic;
using Component.Wellbeing.Contracts.Models;
using System.Linq;

namespace Component.Wellbeing.NormeVan.ViewModel.StepCounter
{
    public partial class StepCounterHistoryContentViewModel : HistoryContentViewModel
    {
        public int MaxSteps
        {
            get { return _maxSteps; }
            set { SetValue(ref _maxSteps, value, nameof(MaxSteps)); }
        }

        public string TotalStepCount
        {
            get { return _totalStepCount; }
            set { SetValue(ref _totalStepCount, value, nameof(TotalStepCount)); }
        }

        public StepCounterHistoryContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IDeviceInformationService deviceInformationService, IColorRepository colorRepository)
            : base(uiThreadService, localizationService, deviceInformationService, colorRepository)
        {
            _deviceInformationService = deviceInformationService;
            _localizationService = localizationService;
        }

        public override async Task Initialize(NormeVanCategory normeVanCategory)
        {
            await base.Initialize(normeVanCategory);
            // Entries generated before this assignment would carry the field's default color.
            _stepCounterColor = await ColorRepository.Retrieve(ColorKeys.StepCounterColor);
        }

        protected override Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity)
        {
            // Highlighted entries get black text and the rest get the secondary text color at
            // alpha 180 of 255. The "{0:#,0}" format groups thousands, so 12345 becomes "12,345"
            // with the current culture's separator.
            return new Entry(activityRecord.StepCount)
            {
                TextColor = isHighlightedEntry ? SKColors.Black : SecondaryTextColor.ToSKColor().WithAlpha(180),
                ValueLabel = string.Format("{0:#,0}", activityRecord.StepCount),
                Label = GenerateXAxisLabelForHistoryEntry(activityRecord, CurrentHistorySelection),
                Color = _stepCounterColor.ToSKColor(),
            };
        }

        protected override void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod)
        {
            // The total is computed for CurrentHistorySelection, while the axis maximum below uses
            // the historicPeriod argument.
            var totalStepCount = CalculateStepCountForGivenHistoricPeriod(wellbeingData.ForHistoricPeriod(CurrentHistorySelection, Activity.Steps));
            // For Year, the two commas before the decimal point scale the value by a million, so
            // 2,345,678 becomes "2.35 Million". Other periods use N0, for example "12,345".
            TotalStepCount = historicPeriod != HistoricPeriod.Year ? totalStepCount.ToString("N0", CultureInfo.CurrentUICulture) : totalStepCount.ToString("0,,.00 Million", CultureInfo.CurrentUICulture);
            SetSelectedHistoryChartMaxHour(historicPeriod);
        }

        private uint CalculateStepCountForGivenHistoricPeriod(ICollection<ActivityRecord> stepCountCountActivityRecords)
        {
            // An empty collection sums to 0.
            return (uint)stepCountCountActivityRecords.Sum(p => p.StepCount);
        }

        protected async override Task<Chart> DrawActivityChart()
        {
            var stepCountEntries = GenerateEntries(Activity.Steps);
            
            // MinValue 0 and MaxValue MaxSteps pin the vertical range, so MaxSteps must already be
            // set by PrepareActivityChart.
            var chart = new WellbeingStepCounterHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService, ColorRepository) 
            {
                CurrentHistorySelection = CurrentHistorySelection,
                Entries = stepCountEntries,
                BackgroundColor = SKColors.White,
                LabelOrientation = Microcharts.Orientation.Horizontal,
                MaxValue = MaxSteps,
                MinValue = 0,
                ValueLabelOrientation = Microcharts.Orientation.Horizontal
            };
            await chart.Initialize();
            return chart;
        }

        /// <summary>
        /// These are the smallest axis maxima per period, used whenever the recorded peak is lower.
        /// </summary>
        public static readonly Dictionary<HistoricPeriod, int> DefaultMaxValuesPerHistoricPeriod = new Dictionary<HistoricPeriod, int>
        {
            {HistoricPeriod.Day, 1500},
            {HistoricPeriod.Week, 5000},
            {HistoricPeriod.Month, 35000},
            {HistoricPeriod.Year, 140000}
        };

        /// <summary>
        /// Example: a Day peak of 900 is below 1500, so MaxSteps becomes 1500. A Week peak of 7,300
        /// exceeds 5000, so it is rounded up to 8000.
        /// </summary>
        private void SetSelectedHistoryChartMaxHour(HistoricPeriod historicPeriod)
        {
            var maxStepsAmongRecords = GetMaxStepsAmongRecords(historicPeriod);
            MaxSteps = maxStepsAmongRecords < DefaultMaxValuesPerHistoricPeriod[historicPeriod] 
                ? DefaultMaxValuesPerHistoricPeriod[historicPeriod] : GetNearestHundred(maxStepsAmongRecords);
        }

        private int GetMaxStepsAmongRecords(HistoricPeriod historicPeriod)
        {
            // With no historic data the result is 0, which always falls back to the period
            // default.
            if (WellbeingHistoricData == null)
                return 0;
            var stepCountActivityRecords = WellbeingHistoricData.ForHistoricPeriod(historicPeriod, Activity.Steps);
            // DefaultIfEmpty supplies one default record, so Max does not throw on an empty
            // sequence.
            return (int)stepCountActivityRecords.DefaultIfEmpty(new ActivityRecord()).Max(e => e.StepCount);
        }

        /// <summary>
        /// Rounds up to the next multiple of the value's leading power of ten, not to a hundred.
        /// For 7300, floor(log10) is 3 and a is 1000, so ceil(7.3) times 1000 gives 8000. For
        /// 123456, a is 100000, which gives 200000.
        /// </summary>
        private int GetNearestHundred(int maxSteps)
        {
            // This guard is needed because Log10 is undefined for zero and negative inputs.
            if (maxSteps <= 0) return 0;
            var log10 = Math.Floor(Math.Log10(maxSteps));
            double a = Math.Pow(10.0, log10);
            return (int)(Math.Ceiling(maxSteps / a) * a);
        }
    }
}
