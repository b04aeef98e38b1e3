/*
 * Draws a bar history chart in which each slot holds the base chart's bar from Entries plus a
 * rounded bar for the matching FastMovementEntries value. Initialize must be awaited first so the
 * two bar colors are loaded. DrawContent lays out the chart from Entries and stores the
 * fast-movement points in a field before calling DrawGroupedBars, which reads that field by index.
 * The points use the same slot width and margins as the Entries layout, and their heights grow
 * with AnimationProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
    /// <summary>
    ///     Wellbeing history chart for Fast Movement.
    /// </summary>
    public class WellbeingPhysicalActivityHistoryChart : WellbeingBaseChart
    {
        /// <summary>
        /// Bar-top points for FastMovementEntries, in the same order, rebuilt on each DrawContent
        /// call that has entries.
        /// </summary>
        private SKPoint[] _fastMovementEntryPoints;
        /// <summary>
        /// Fill for fast-movement bars with a non-zero value.
        /// </summary>
        private System.Drawing.Color _alternatePhysicalActivityColor;
        /// <summary>
        /// Fill for fast-movement bars whose value is zero.
        /// </summary>
        private System.Drawing.Color _physicalActivityColor;

        /// <summary>
        /// Gets or sets <see cref="IEnumerable{T}"/> of <see cref="Entry"/> of Fast Movement.
        /// </summary>
        public IEnumerable<Entry> FastMovementEntries { get; set; }

        /// <summary>
        /// Initializes <see cref="WellbeingPhysicalActivityHistoryChart"/>.
        /// </summary>
        /// <param name="deviceDensity">Screen density of device.</param>
        /// <param name="isSmallDevice">True if device has less height.</param>
        /// <param name="localizationService">Localization service for retrieving text in different languages.</param>
        public WellbeingPhysicalActivityHistoryChart(double deviceDensity, bool isSmallDevice, ILocalizationService localizationService, IColorRepository colorRepository) : base(deviceDensity, isSmallDevice, localizationService, colorRepository) { }

        /// <inheritdoc />
        public override async Task Initialize()
        {
            // The base setup completes before the colors are read. Until both retrievals finish,
            // the fields keep their default values.
            await base.Initialize();

            _alternatePhysicalActivityColor = await ColorRepository.Retrieve(ColorKeys.AlternatePhysicalActivityColor);
            _physicalActivityColor = await ColorRepository.Retrieve(ColorKeys.PhysicalActivityColor);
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
                // This must come before DrawGroupedBars, which indexes this array at the same
                // positions as FastMovementEntries.
                _fastMovementEntryPoints = CalculateFastMovementEntryPoints(itemSize, width, origin);

                DrawGroupedBars(canvas, points, itemSize, origin);
                DrawFooter(canvas, labels, labelSizes, points, itemSize, height, footerSize);
                DrawGraphInfo(canvas, width, origin);
            }
            else
            {
                // With no entries, only the graph information is drawn, with the origin placed
                // HeaderMinimumMargin above the bottom edge.
                DrawGraphInfo(canvas, width, height - HeaderMinimumMargin);
            }
        }

        /// <summary>
        ///     Draws the bars of all <see cref="FastMovementEntries" />.
        /// </summary>
        /// <param name="canvas">Canvas to draw on.</param>
        /// <param name="points">Calculated points, where <see cref="Entry.Value" /> should be drawn at.</param>
        /// <param name="itemSize">Size of item.</param>
        /// <param name="origin">Coordinates on the Y-axis.</param>
        protected void DrawGroupedBars(SKCanvas canvas, SKPoint[] points, SKSize itemSize, float origin)
        {
            if (points.Length == 0)
            {
                return;
            }

            DrawBars(canvas, points, itemSize, origin, true);

            for (var index = 0; index < FastMovementEntries.Count() - 1; index++)
            {
                var entry = FastMovementEntries.ElementAt(index);
                var entryValue = entry.Value;

                // Left movement ROUNDED RECT
                float movementEntryPositionX = _fastMovementEntryPoints[index].X;
                float movementEntryPositionY = _fastMovementEntryPoints[index].Y;

                float movementEntryLeftRectPositionY = Math.Min(origin, movementEntryPositionY);
                // A span from the origin that is not greater than MinBarHeight gets zero height,
                // so tiny values draw nothing. For example, an origin of 200 and a Y of 150 give a
                // top of 150 and a height of 50.
                float movementEntryLeftRectHeight = Math.Abs(origin - movementEntryPositionY) > MinBarHeight ? Math.Abs(origin - movementEntryPositionY) : 0;

                var leftRoundRect = new SKRoundRect();
                // The rect starts two pixels right of the point's X and ends half an item width
                // after it. The left, top and right radii are half the item width and the bottom
                // radius is zero, so only the top is rounded.
                leftRoundRect.SetNinePatch(
                   SKRect.Create(movementEntryPositionX + 2, movementEntryLeftRectPositionY, (itemSize.Width / 2) - 2, movementEntryLeftRectHeight),
                   itemSize.Width / 2, itemSize.Width / 2, itemSize.Width / 2, 0);

                var movementEntryLeftRectColor = entryValue == 0 ? _physicalActivityColor.ToSKColor() : _alternatePhysicalActivityColor.ToSKColor();

                using (var paint = new SKPaint { Style = SKPaintStyle.Fill, Color = movementEntryLeftRectColor, IsAntialias = true })
                {
                    canvas.DrawRoundRect(leftRoundRect, paint);
                }
            }
        }

        private SKPoint[] CalculateFastMovementEntryPoints(SKSize itemSize, int width, float origin)
        {
            var entryPoints = new List<SKPoint>();

            // This is the width used by the Entries slots. For example, a width of 300, an item
            // width of 20, a Margin of 10 and seven entries give 10 + 10 + 6 × 30 = 200, leaving
            // 100, half of which shifts every x to the right.
            var fixedWidth = (Margin + itemSize.Width / 2) + ((Entries.Count() - 1) * (itemSize.Width + Margin));
            var spacingWidth = width - fixedWidth;

            // Day history drops the spacing, so the points start at the left margin instead of
            // being centred.
            if ( CurrentHistorySelection == Contracts.Models.HistoricPeriod.Day)
            {
                spacingWidth = 0;
            }

            for (int j = 0; j < FastMovementEntries.Count(); j++)
            {
                var fastMovementEntry = FastMovementEntries.ElementAt(j);
                var entryValue = fastMovementEntry.Value;
                
                var x = (spacingWidth / 2) + HorizontalMargin + (itemSize.Width / 2) + (j * (itemSize.Width + Margin));
                // At AnimationProgress 0, y sits at the origin. At 1, y is HeaderHeight plus the
                // value's distance below MaxValue as a share of the range, times the item height.
                // For example, 100, 0, a value of 25, a height of 200 and a header of 40 give 40 +
                // 0.75 × 200 = 190.
                var y = (HeaderHeight) + (((1 - AnimationProgress) * (origin - HeaderHeight)) + (((MaxValue - entryValue) / (MaxValue - MinValue)) // To multiply with a value ranging from 0 to 1.
                                                                                                     * itemSize.Height) * AnimationProgress);

                var point = new SKPoint(x, y);
                entryPoints.Add(point);
            }

            return entryPoints.ToArray();
        }
    }
}
