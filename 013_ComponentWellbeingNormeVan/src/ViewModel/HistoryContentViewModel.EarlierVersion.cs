/*
 * Shared base for the history chart view models. It keeps the wellbeing data and the selected
 * period, builds x-axis labels and duration strings for each period, and turns a period's records
 * into chart entries. Subclasses supply how each entry is built, how the chart is prepared and how
 * it is drawn. Update stores the data and period, calls PrepareActivityChart and then
 * DrawActivityChart, and hands the chart to the caller's callback. GenerateEntries reads the
 * stored data and period, so it only gives useful results after Update has set them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract class HistoryContentViewModel : ViewModelBase
    {
        private WellbeingData _wellbeingHistoricData;
        private readonly ILocalizationService _localizationService;
        protected HistoricPeriod CurrentHistorySelection;
        protected double MobileDeviceDensity;

        protected HistoryContentViewModel(
            IUiThreadService uiThreadService, 
            ILocalizationService localizationService, 
            IDeviceInformationService deviceInformationService, 
            IBrandingService brandingService) 
            : base(uiThreadService)
        {
            _localizationService = localizationService;
            BrandColors = brandingService.GetBrandColors();
            // Small devices use a fixed density of 1 instead of the reported main display density.
            MobileDeviceDensity = !deviceInformationService.IsSmallDevice() ? 
                deviceInformationService.GetDeviceMainDisplayDensity() : 
                1;
        }

        public WellbeingData WellbeingHistoricData
        {
            get => _wellbeingHistoricData;
            set => SetValue(ref _wellbeingHistoricData, value);
        }

        public NormeVanCategory ChartType { get; set; }

        protected abstract Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity);
        protected abstract void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod);
        protected abstract Chart DrawActivityChart();
        /// <summary>
        /// Only records the category; it does not load data or draw anything.
        /// </summary>
        public void Initialize(NormeVanCategory normeVanCategory)
        {
            ChartType = normeVanCategory;
        }

        /// <summary>
        /// Picks the label format by period. Week gives the abbreviated day name and Year the first
        /// letter of the abbreviated month name, both in the current culture, so January gives "J".
        /// Any value outside the four periods throws.
        /// </summary>
        protected string GenerateXAxisLabelForHistoryEntry(ActivityRecord activityRecord, HistoricPeriod historicPeriod)
        {
            switch (historicPeriod)
            {
                case HistoricPeriod.Today:
                    return GenerateThreeTimesOfTodayLabel(activityRecord);

                case HistoricPeriod.Week:
                    return activityRecord.PeriodStart.ToString("ddd");

                case HistoricPeriod.Month:
                    return GenerateCalendarWeekLabel(activityRecord);

                case HistoricPeriod.Year:
                    return activityRecord.PeriodStart.ToString("MMM").Substring(0, 1);

                default: throw new ArgumentOutOfRangeException(nameof(historicPeriod), historicPeriod, null);
            }
        }

        /// <summary>
        /// Sorts by start hour: 0–11 is morning, 12–17 afternoon and 18–23 evening, so a record
        /// starting at 14:00 gets the afternoon string.
        /// </summary>
        private string GenerateThreeTimesOfTodayLabel(ActivityRecord activityRecord)
        {
            if (activityRecord.PeriodStart.Hour < 12)
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Morning");
            }
            else if (activityRecord.PeriodStart.Hour >= 12 && activityRecord.PeriodStart.Hour < 18)
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Afternoon");
            }
            else
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Evening");
            }
        }

        private string GenerateCalendarWeekLabel(ActivityRecord currentHistoryEntry)
        {
            return currentHistoryEntry.PeriodStart.ToShortDateWithoutYear();
        }

        /// <summary>
        /// Data and period are stored before PrepareActivityChart runs because it and
        /// GenerateEntries read them. The drawn chart is passed out through setActivityChart rather
        /// than returned.
        /// </summary>
        public void Update(
            WellbeingData wellbeingData, 
            Action<Chart> setActivityChart,
            HistoricPeriod historicPeriodValue)
        {
            WellbeingHistoricData = wellbeingData;
            CurrentHistorySelection = historicPeriodValue;

            PrepareActivityChart(WellbeingHistoricData, CurrentHistorySelection);
            setActivityChart(DrawActivityChart());
        }

        protected ObservableCollection<Entry> GenerateEntries(Activity activity)
        {
            var currentHistoryEntries = WellbeingHistoricData.ForHistoricPeriod(CurrentHistorySelection, activity);

            // The record equal to the period's last record is highlighted, except for Today, where
            // none is.
            var entries = new ObservableCollection<Entry>(currentHistoryEntries.Select(
                entry => GenerateSingleEntry(
                    entry,
                    entry.Equals(currentHistoryEntries.Last()) && CurrentHistorySelection != HistoricPeriod.Today,
                    activity)))
            {
                // Since we are not using text for x-axis labels and we need them on the bottom - adding a single dummy entry does the trick
                new Entry(0)
                {
                    // The dummy entry has value 0 and uses the secondary text colour at alpha 180
                    // of 255. The collection initializer adds it after all data entries, so it is
                    // always last.
                    TextColor = BrandColors.SecondaryTextColor.ToSKColor().WithAlpha((byte)180)
                }
            };

            return entries;
        }

        /// <summary>
        /// Today and Week show hours:minutes, with total hours not wrapped at 24: 5,400,000 ms
        /// gives "1:30" and 90,000,000 ms gives "25:00". Month and Year show whole hours rounded
        /// half away from zero, so 5,400,000 ms (1.5 h) gives "2h".
        /// </summary>
        protected string CalculateDisplayedDuration(double milliseconds, HistoricPeriod historicPeriod)
        {
            switch (historicPeriod)
            {
                case HistoricPeriod.Today:
                case HistoricPeriod.Week:
                    var durationTime = TimeSpan.FromMilliseconds(milliseconds);
                    return $"{(int)durationTime.TotalHours}{durationTime:\\:mm}";

                case HistoricPeriod.Month:
                case HistoricPeriod.Year:
                    return Math.Round(TimeSpan.FromMilliseconds(milliseconds).TotalHours, 0, MidpointRounding.AwayFromZero) + "h";

                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
