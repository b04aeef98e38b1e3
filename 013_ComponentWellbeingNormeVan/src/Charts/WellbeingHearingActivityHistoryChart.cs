/*
 * History chart for hearing activity that reuses the base chart's whole layout pipeline but
 * changes the order in which parts are drawn.
 */
using System.Linq;
using Component.Contracts;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
    public class WellbeingHearingActivityHistoryChart : WellbeingBaseChart
    {
        public WellbeingHearingActivityHistoryChart(double deviceDensity, bool isSmallDevice, ILocalizationService localizationService, IColorRepository colorRepository)
            : base(deviceDensity, isSmallDevice, localizationService, colorRepository)
        {
        }

        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            if (Entries != null)
            {
                // The preparation steps match the base class, in the same order, including any
                // padding of daily slots.
                SetCurrentSelectedIntervalForDailyGraph();
                var labels = Entries.Select(x => x.Label).ToArray();

                var valueLabelSizes = MeasureLabels(labels);

                var footerHeight = CalculateFooterHeaderHeight(valueLabelSizes, LabelOrientation);

                var itemSize = CalculateItemSize(width, height, footerHeight, HeaderHeight);

                var origin = CalculateYOrigin(itemSize.Height, HeaderHeight);
                var points = CalculatePoints(itemSize, width, origin);

                DrawFooter(canvas, labels, valueLabelSizes, points, itemSize, height, footerHeight);
                DrawGraphInfo(canvas, width, origin);

                // Bars are drawn after the footer and axis lines here, so they cover the baseline
                // and axis where they overlap; the base class draws bars first.
                DrawBars(canvas, points, itemSize, origin);
            }
            else
            {
                DrawGraphInfo(canvas, width, height - HeaderMinimumMargin);
            }
        }
    }
}
