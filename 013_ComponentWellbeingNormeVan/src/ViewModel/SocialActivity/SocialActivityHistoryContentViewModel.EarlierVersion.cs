/*
 * Computes the social activity level shown with the history chart and builds that chart from
 * historic records. For Today the level is the daily actual value. For other periods it is the
 * integer mean of the nonzero levels in the selected period. The chart uses a fixed 0 to 4 scale,
 * with entries whose value and label are each record's level; the highlighted entry gets black
 * text. The historic data, current selection, brand colors and entry generation come from the base
 * class and tie these overrides together.
 */
using System.Linq;
using Component.Contracts;
using Color = System.Drawing.Color;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.Charts;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    // The container for relevant information for the social activity history.
    public class SocialActivityHistoryContentViewModel : HistoryContentViewModel
    {
        /// <summary>
        /// Upper bound of the level scale; it becomes MaxLevel and therefore the chart's MaxValue.
        /// </summary>
        private const int MaxSocialActivity = 4;
        
        private readonly IDeviceInformationService _deviceInformationService;
        private readonly ILocalizationService _localizationService;
        private int _maxLevel;
        private int _socialActivityLevel;
        
        public int SocialActivityLevel
        {
            get => _socialActivityLevel;
            set => SetValue(ref _socialActivityLevel, value);
        }

        public int MaxLevel
        {
            get => _maxLevel;
            set => SetValue(ref _maxLevel, value);
        }

        public SocialActivityHistoryContentViewModel(
            IUiThreadService uiThreadService,
            IDeviceInformationService deviceInformationService,
            IBrandingService brandingService,
            ILocalizationService localizationService)
            : base(uiThreadService, localizationService, deviceInformationService, brandingService)
        {
            _deviceInformationService = deviceInformationService;
            MaxLevel = MaxSocialActivity;
            _localizationService = localizationService;
        }

        protected override void PrepareActivityChart(WellbeingData wellbeingData, HistoricPeriod historicPeriod)
        {
            // When the data is null, or the period has no social activity records, no case matches
            // and SocialActivityLevel keeps its previous value.
            switch(wellbeingData?.ForHistoricPeriod(historicPeriod, Activity.SocialActivity))
            {
                case {Count: > 0} socialActivity:
                {
                    // for week or month, zero activity records don't count against the level
                    if (historicPeriod == HistoricPeriod.Today)
                    {
                        // Today reads the daily actual level instead of the historic records,
                        // although at least one historic record is still needed to reach this
                        // branch.
                        SocialActivityLevel = wellbeingData.ForActualPeriod(ActualPeriod.Daily, Activity.SocialActivity)
                            .Level;
                    }
                    else
                    {
                        // Zero-level records are left out of the divisor only; they add nothing to
                        // the sum either way.
                        int count = socialActivity.Count(x => x.Level != 0);
                        if (count == 0)
                        {
                            // A period made up entirely of zero records gives level 0 and avoids a
                            // division by zero.
                            SocialActivityLevel = 0;
                        }
                        else
                        {
                            // Integer division truncates. Levels 0, 2, 3 and 4 give a sum of 9
                            // over a count of 3, which is level 3. Levels 1 and 2 give 3 / 2,
                            // which is level 1.
                            SocialActivityLevel = socialActivity.Sum(x => x.Level) / count;
                        }

                    }

                    break;
                }
            }
            
        }

        protected override Chart DrawActivityChart()
        {
            // Without historic data, a bare chart is returned with no entries, colors or value
            // range set.
            if (WellbeingHistoricData == null)
            {
                return new WellbeingSocialActivityHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService);
            }

            var entries = GenerateEntries(Activity.SocialActivity);

            return new WellbeingSocialActivityHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService)
            {
                CurrentHistorySelection = CurrentHistorySelection,
                Colors = BrandColors,
                Entries = entries,
                BackgroundColor = SKColors.White,
                LabelOrientation = Orientation.Vertical,
                MaxValue = MaxLevel,
                MinValue = 0,
                ValueLabelOrientation = Orientation.Vertical
            };
        }

        protected override Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity)
        {
            // The entry value is the raw level, so on the chart's fixed 0 to 4 range a level of 4
            // reaches the top. Non-highlighted labels use the secondary text color at alpha 180 of
            // 255.
            return new Entry(activityRecord.Level)
            {
                TextColor = isHighlightedEntry ? SKColors.Black : BrandColors.SecondaryTextColor.ToSKColor().WithAlpha(180),
                ValueLabel = activityRecord.Level.ToString(),
                Label = GenerateXAxisLabelForHistoryEntry(activityRecord, CurrentHistorySelection),
                Color = BrandColors.PrimaryColor.ToSKColor()
            };
        }
    }
}
