/*
 * Keeps historic wellbeing data and the selected period for a history chart, and turns activity
 * records into chart entries, axis labels and duration text. Initialize sets the chart category
 * and fetches the secondary text colour, which GenerateEntries later uses for its trailing entry,
 * so Initialize should run before any update. Update stores the data and period, then calls
 * PrepareActivityChart and DrawActivityChart and passes the resulting chart to a caller-supplied
 * setter. GenerateEntries reads the stored data and period rather than taking them as arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract partial class HistoryContentViewModel : ViewModelBase
    {
        private WellbeingData _wellbeingHistoricData;

        public Wellbeing.Contracts.Models.WellbeingData WellbeingHistoricData
        {
            get => _wellbeingHistoricData;
            set => SetValue(ref _wellbeingHistoricData, value, nameof(WellbeingHistoricData));
        }

        protected HistoryContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IDeviceInformationService deviceInformationService, IColorRepository colorRepository) : base(uiThreadService)
        {
            _localizationService = localizationService;
            ColorRepository = colorRepository;
            // Small devices use a density of 1; every other device uses its main display density.
            MobileDeviceDensity = !deviceInformationService.IsSmallDevice() ? deviceInformationService.GetDeviceMainDisplayDensity() : 1;
        }

        public virtual async Task Initialize(NormeVanCategory normeVanCategory)
        {
            ChartType = normeVanCategory;
            SecondaryTextColor = await ColorRepository.Retrieve(ColorKeys.SecondaryTextColor);
        }

        /// <summary>
        /// Picks the axis label by period: part of day for Day, abbreviated weekday for Week, short
        /// date without year for Month, and month initial for Year. Any other period value throws.
        /// </summary>
        protected string GenerateXAxisLabelForHistoryEntry(ActivityRecord activityRecord, HistoricPeriod historicPeriod)
        {
            switch (historicPeriod)
            {
                case HistoricPeriod.Day:
                    return GenerateThreeTimesOfTodayLabel(activityRecord);
                case HistoricPeriod.Week:
                    return activityRecord.PeriodStart.ToString("ddd");
                case HistoricPeriod.Month:
                    return GenerateCalendarWeekLabel(activityRecord);
                case HistoricPeriod.Year:
                    // Keeps only the first character of the culture's month abbreviation, so "Mar"
                    // becomes "M".
                    return activityRecord.PeriodStart.ToString("MMM").Substring(0, 1);
                default:
                    throw new ArgumentOutOfRangeException(nameof(historicPeriod), historicPeriod, null);
            }
        }

        /// <summary>
        /// Hour buckets are 0–11 for morning, 12–17 for afternoon and 18–23 for evening; a record
        /// starting at 14:30 is labelled afternoon.
        /// </summary>
        private string GenerateThreeTimesOfTodayLabel(ActivityRecord activityRecord)
        {
            if (activityRecord.PeriodStart.Hour < 12)
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Morning");
            }

            if (activityRecord.PeriodStart.Hour >= 12 && activityRecord.PeriodStart.Hour < 18)
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Afternoon");
            }

            return _localizationService.GetLocalizedString("WellbeingNormeVan_HistoryChart_Period_Evening");
        }

        private string GenerateCalendarWeekLabel(ActivityRecord currentHistoryEntry)
        {
            return currentHistoryEntry.PeriodStart.ToShortDateWithoutYear();
        }

        public void Update(WellbeingData wellbeingData,Action<Chart> setActivityChart, HistoricPeriod historicPeriodValue)
        {
            WellbeingHistoricData = wellbeingData;
            CurrentHistorySelection = historicPeriodValue;

            PrepareActivityChart(WellbeingHistoricData, CurrentHistorySelection);
            // Result blocks the calling thread until the chart task finishes, so the setter only
            // ever receives a completed chart.
            var updateActivityChart = DrawActivityChart().Result;
            setActivityChart(updateActivityChart);
        }

        protected ObservableCollection<Entry> GenerateEntries(Activity activity)
        {
            var currentHistoryEntries = WellbeingHistoricData.ForHistoricPeriod(CurrentHistorySelection, activity);

            // The flag passed for each record is true when the record equals the last one in the
            // sequence and the period is not Day. Last() is evaluated again for every record.
            var entries = new ObservableCollection<Entry>(
                currentHistoryEntries.Select(entry => GenerateSingleEntry(entry, entry.Equals(currentHistoryEntries.Last()) && CurrentHistorySelection != HistoricPeriod.Day, activity)))
            {
                // A collection initializer adds items after the constructor copies the sequence,
                // so this zero-valued entry always comes after the generated ones. It uses the
                // secondary text colour at alpha 180.
                new Entry(0)
                {
                    TextColor = SecondaryTextColor.ToSKColor().WithAlpha(180),
                },
            };

            return entries;
        }

        /// <summary>
        /// Day and Week show hours and minutes: 5,400,000 ms is 1.5 h, giving "1:30h". Month and
        /// Year round to whole hours with midpoints away from zero, so the same value gives "2h".
        /// Hours are taken from TotalHours, so 25 hours stays 25 instead of wrapping at a day.
        /// </summary>
        protected string CalculateDisplayedDuration(double milliseconds, HistoricPeriod historicPeriod)
        {
            switch (historicPeriod)
            {
                case HistoricPeriod.Day:
                case HistoricPeriod.Week:
                    return $"{(int) TimeSpan.FromMilliseconds(milliseconds).TotalHours}{TimeSpan.FromMilliseconds(milliseconds):\\:mm}h";
                case HistoricPeriod.Month:
                case HistoricPeriod.Year:
                    return $"{Math.Round(TimeSpan.FromMilliseconds(milliseconds).TotalHours, 0, MidpointRounding.AwayFromZero)}h";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
