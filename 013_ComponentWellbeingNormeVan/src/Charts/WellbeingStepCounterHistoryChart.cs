using System.Linq;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.Contracts.Models;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
    /// <summary>
    ///     Wellbeing history chart for Step counter.
    /// </summary>
    public class WellbeingStepCounterHistoryChart : WellbeingBaseChart
    {
        /// <summary>
        /// Initializes <see cref="WellbeingStepCounterHistoryChart"/>.
        /// </summary>
        /// <param name="deviceDensity">Screen density of device.</param>
        /// <param name="isSmallDevice">True if device has less height.</param>
        /// <param name="localizationService">Localization service for retrieving text in different languages.</param>
        public WellbeingStepCounterHistoryChart(double deviceDensity, bool isSmallDevice, ILocalizationService localizationService, IColorRepository colorRepository) : base(deviceDensity, isSmallDevice, localizationService, colorRepository)
        {
        }

        /// <inheritdoc />
        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            if (Entries != null)
            {
                SetCurrentSelectedIntervalForDailyGraph();

                var labels = Entries.Select(x => x.Label).ToArray();
                var labelSizes = MeasureLabels(labels);
                var footerSize = CalculateFooterHeaderHeight(labelSizes, LabelOrientation);
                var itemSize = CalculateItemSize(width, height, footerSize, HeaderHeight);
                var origin = CalculateYOrigin(itemSize.Height, HeaderHeight);
                var points = CalculatePoints(itemSize, width, origin);

                // The footer and axes are drawn first, so here the bars paint over the axis lines.
                DrawFooter(canvas, labels, labelSizes, points, itemSize, height, footerSize);
                DrawGraphInfo(canvas, width, origin);
                DrawBars(canvas, points, itemSize, origin, false);
            }
            else
            {
                // With no entries, only the axes and the "0" and maximum labels are drawn.
                DrawGraphInfo(canvas, width, height - HeaderMinimumMargin);
            }
        }

        /// <param name="canvas">Canvas to draw on.</param>
        /// <param name="width">Width of the item.</param>
        /// <param name="origin">Y origin which is <see cref="Entry.Label" /> height.</param>
        protected void DrawGraphInfo(SKCanvas canvas, int width, float origin)
        {
            using (var paint = new SKPaint { Style = SKPaintStyle.Fill, Color = SecondaryTextColor.ToSKColor(), IsAntialias = true })
            {
                // The Y axis is on the right, with YAxisMinimumMargin left free for the value
                // labels.
                float yAxisLine = width - Margin - YAxisMinimumMargin;

                paint.StrokeWidth = GraphInfoStrokeWidth;
                paint.TextSize = GraphInfoTextSize;

                // Y-Axis line.
                canvas.DrawLine(yAxisLine, origin + YAxisCrossoverHeight, yAxisLine, YAxisTextMargin, paint);

                // X-Axis line.
                canvas.DrawLine(0, origin, yAxisLine, origin, paint);

                // Y Axis min and max values
                paint.Color = SecondaryTextColor.ToSKColor();

                // The comma just before the point divides by 1000 and the other comma groups
                // digits. So 12500 gives "12.5K", 800 gives "0.8K", and 12999 rounds to "13K". The
                // int cast drops any fraction first.
                canvas.DrawText($"{(int)MaxValue:#,0,.#K}", yAxisLine + YAxisTextMargin, HeaderHeight, paint);
                // Only two labels are shown: zero at the origin and the maximum at HeaderHeight.
                canvas.DrawText("0", yAxisLine + YAxisTextMargin, origin, paint);
            }
        }
    }
}
