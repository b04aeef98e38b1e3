/*
 * Draws a bar history chart whose right-hand y-axis shows four localized activity levels instead
 * of numbers. The constructor sizes the legend text and the reserved right-hand column and loads
 * the labels. DrawContent lays out bars from Entries and then calls this class's DrawGraphInfo,
 * which draws both axes and spaces the labels evenly between the x-axis and the header.
 */
using System.Linq;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.Contracts.Models;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
    /// <summary>
    ///     Wellbeing history chart for Social Activity.
    /// </summary>
    public class WellbeingSocialActivityHistoryChart : WellbeingBaseChart
    {
        /// <summary>
        /// Four level labels, lowest first; each label's index sets how high above the x-axis it is
        /// drawn.
        /// </summary>
        private readonly string[] _yAxisLegendText;

        /// <summary>
        /// Initializes <see cref="WellbeingSocialActivityHistoryChart"/>.
        /// </summary>
        /// <param name="deviceDensity">Screen density of device.</param>
        /// <param name="isSmallDevice">True if device has less height.</param>
        /// <param name="localizationService">Localization service for retrieving text in different languages.</param>
        public WellbeingSocialActivityHistoryChart(double deviceDensity, bool isSmallDevice, ILocalizationService localizationService, IColorRepository colorRepository) : base(deviceDensity, isSmallDevice, localizationService, colorRepository)
        {
            // Small devices use fixed sizes, while others scale by density; for example, a density
            // of 3 gives a text size of 30 and a column of 96.
            GraphInfoTextSize = isSmallDevice ? 14 : (float)(10 * deviceDensity);
            YAxisMinimumMargin = isSmallDevice ? 45 : (float)(32 * deviceDensity);

            _yAxisLegendText = new[]
            {
                GetLocalizedText("WellbeingNormeVan_Social_Low_Level"),
                GetLocalizedText("WellbeingNormeVan_Social_Medium_Level"),
                GetLocalizedText("WellbeingNormeVan_Social_High_Level"),
                GetLocalizedText("WellbeingNormeVan_Social_VeryHigh_Level")
            };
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

                // Skia paints in call order, so the footer and axes are drawn over the bars.
                DrawBars(canvas, points, itemSize, origin, false);
                DrawFooter(canvas, labels, labelSizes, points, itemSize, height, footerSize);
                DrawGraphInfo(canvas, width, origin);
            }
            else
            {
                // Without entries, only the axes and labels are drawn, with the origin
                // HeaderMinimumMargin above the bottom.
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
                // The axis stands Margin plus YAxisMinimumMargin in from the right edge, leaving
                // that column free for the labels.
                float yAxisLine = width - Margin - YAxisMinimumMargin;

                paint.StrokeWidth = GraphInfoStrokeWidth;
                paint.TextSize = GraphInfoTextSize;

                // Y-Axis line.
                canvas.DrawLine(yAxisLine, origin + YAxisCrossoverHeight, yAxisLine, YAxisTextMargin, paint);

                // X-Axis line.
                canvas.DrawLine(0, origin, yAxisLine, origin, paint);

                // Y-Axis legend.
                paint.Color = SecondaryTextColor.ToSKColor();

                // This is the span from the x-axis up to the header, which is split into quarters
                // for the four labels.
                var labelHeight = origin - HeaderHeight;

                for (var i = 0; i < _yAxisLegendText.Length; i++)
                {
                    var item = _yAxisLegendText[i];
                    // Label i sits (i + 1) quarters above the origin, so the last label reaches
                    // HeaderHeight; for example, an origin of 240 and a header of 40 give 190,
                    // 140, 90 and 40. Text starts two text margins right of the axis, with 40% of
                    // YAxisMinimumMargin as the final width argument.
                    canvas.DrawMultiLineText(item, yAxisLine + (YAxisTextMargin * 2), origin - ((labelHeight * (i + 1)) / 4), paint, (float)(YAxisMinimumMargin * 0.40));
                }
            }
        }
    }
}
