/*
 * Turns wellbeing interaction records into a social activity level and a bar chart for the history
 * view. Initialize runs the base setup and then loads the social activity color, which
 * GenerateSingleEntry paints onto every bar, so it must finish before entries are built.
 * PrepareActivityChart sets the headline level for the chosen period. DrawActivityChart configures
 * a chart scaled from 0 to MaxLevel.
 */
using Component.Contracts;
using Component.Wellbeing.NormeVan.Charts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts;
using System.Linq;
using System.Threading.Tasks;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class SocialActivityHistoryContentViewModel : HistoryContentViewModel
    {
        public int SocialActivityLevel
        {
            get { return _socialActivityLevel; }
            set { SetValue(ref _socialActivityLevel, value); }
        }

        public int MaxLevel
        {
            get { return _maxLevel; }
            set { SetValue(ref _maxLevel, value); }
        }

        public SocialActivityHistoryContentViewModel(IUiThreadService uiThreadService,
            IDeviceInformationService deviceInformationService,
            IColorRepository colorRepository,
            ILocalizationService localizationService) : base(uiThreadService, localizationService, deviceInformationService,
            colorRepository)
        {
            _deviceInformationService = deviceInformationService;
            // Sets the top of the value axis: DrawActivityChart copies this into MaxValue, so
            // levels are drawn on a 0 to 4 scale.
            MaxLevel = 4;
            _localizationService = localizationService;
        }

        public override async Task Initialize(NormeVanCategory normeVanCategory)
        {
            await base.Initialize(normeVanCategory);
            // Loaded after base.Initialize; every bar's Color reads this field.
            _socialActivityColor = await ColorRepository.Retrieve(ColorKeys.SocialActivityColor);
        }

        protected override void PrepareActivityChart(WellbeingData wellbeingData,
            HistoricPeriod historicPeriod)
        {
            var records =
                wellbeingData?.ForHistoricPeriod(historicPeriod, Activity.Interaction);

            // With no records for the period, the level keeps its previous value instead of being
            // reset to zero.
            if (records != null && records.Count > 0)
            {
                if (historicPeriod == HistoricPeriod.Day)
                {
                    // The day view shows today's record directly, or 0 when there is none; here
                    // the period records only decide whether to update.
                    SocialActivityLevel = wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Interaction)?.Level ?? 0;
                }
                else
                {
                    // Days at level 0 are left out, so they don't lower the average.
                    var daysWithValue = records.Count(x => x.Level != 0);

                    if (daysWithValue == 0)
                    {
                        SocialActivityLevel = 0;
                    }
                    else
                    {
                        // Integer division truncates: levels 2, 0, 3, 4 give 9 / 3 = 3, and levels
                        // 1, 2 give 3 / 2 = 1.
                        SocialActivityLevel = records.Sum(x => x.Level) / daysWithValue;
                    }
                }
            }
        }

        protected override async Task<Chart> DrawActivityChart()
        {
            var result = new WellbeingSocialActivityHistoryChart(MobileDeviceDensity, _deviceInformationService.IsSmallDevice(), _localizationService, ColorRepository);

            // Without historic data the chart keeps its default settings and has no entries, but
            // it is still initialized and returned.
            if (WellbeingHistoricData != null)
            {
                var socialActivityEntries = GenerateEntries(Activity.Interaction);

                result.CurrentHistorySelection = CurrentHistorySelection;
                result.Entries = socialActivityEntries;
                result.BackgroundColor = SkiaSharp.SKColors.White;
                result.LabelOrientation = Orientation.Vertical;
                result.MaxValue = MaxLevel;
                result.MinValue = 0;
                result.ValueLabelOrientation = Orientation.Vertical;
            }

            await result.Initialize();

            return result;
        }

        protected override Entry GenerateSingleEntry(ActivityRecord activityRecord, bool isHighlightedEntry, Activity activity)
        {
            // The bar height is the record's level. The highlighted record gets black text, and
            // the others get the secondary text color at alpha 180 of 255.
            return new Entry(activityRecord.Level)
            {
                TextColor = isHighlightedEntry ? SkiaSharp.SKColors.Black : SecondaryTextColor.ToSKColor().WithAlpha(180),
                ValueLabel = activityRecord.Level.ToString(),
                Label = GenerateXAxisLabelForHistoryEntry(activityRecord, CurrentHistorySelection),
                Color = _socialActivityColor.ToSKColor()
            };
        }
    }
}
