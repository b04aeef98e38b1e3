/*
 * Base bar chart for wellbeing history that lays out one rounded bar per entry between a header
 * band and a label footer, with a right-hand axis marked 0h and MaxValue hours. DrawContent runs a
 * fixed pipeline: it adjusts Entries for the daily view, measures labels, sizes the footer and
 * each item, finds the baseline, computes bar positions, then draws bars, footer and axis. Sizes
 * are fixed in the constructor from device density, but text colours arrive only through the async
 * Initialize, which must complete before drawing. The daily view marks the current morning,
 * afternoon or evening slot and pads missing slots with zero entries.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.Contracts.Models;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
    public partial class WellbeingBaseChart : PointChart
    {
        /// <summary>
        /// Labels for the morning, afternoon and evening slots, indexed like the highlight index
        /// chosen from the hour.
        /// </summary>
        private readonly string[] _labelForToday;

        protected readonly float FooterMargin;
        protected readonly float GraphInfoStrokeWidth;
        protected readonly float HeaderHeight;
        protected readonly float HeaderMinimumMargin;
        protected readonly ILocalizationService LocalizationService;
        protected readonly float MinBarHeight;
        protected readonly float YAxisCrossoverHeight;
        protected readonly float YAxisTextMargin;
        protected float HorizontalMargin;
        protected float YAxisMinimumMargin;

        protected System.Drawing.Color PrimaryTextColor;
        protected System.Drawing.Color SecondaryTextColor;

        public float GraphInfoTextSize { get; set; }

        protected float ValueRange => MaxValue - MinValue;

        public WellbeingBaseChart(double deviceDensity, bool isSmallDevice, ILocalizationService localizationService, IColorRepository colorRepository)
        {
            LocalizationService = localizationService;
            ColorRepository = colorRepository;
            // Pixel sizes scale with density, so density 2 gives a 44-pixel y-axis margin. Small
            // devices instead use fixed values for this margin, the label size, Margin and the
            // info text size.
            YAxisMinimumMargin = isSmallDevice ? 24f : (float)(22 * deviceDensity);
            HeaderMinimumMargin = (float)(10 * deviceDensity);
            MinBarHeight = (float)(4 * deviceDensity);
            YAxisTextMargin = (float)(2 * deviceDensity);
            YAxisCrossoverHeight = (float)(20 * deviceDensity);
            GraphInfoStrokeWidth = (float)(1 * deviceDensity);
            HeaderHeight = (float)(12 * deviceDensity);
            FooterMargin = (float)(12 * deviceDensity);

            PointSize = 0f;
            LabelTextSize = isSmallDevice ? 16f : (float)(12 * deviceDensity);
            Margin = isSmallDevice ? 15f : (float)(10 * deviceDensity);
            HorizontalMargin = Margin;
            GraphInfoTextSize = isSmallDevice ? 14f : (float)(11 * deviceDensity);

            _labelForToday = new[]
            {
                GetLocalizedText("WellbeingNormeVan_HistoryChart_Period_Morning"),
                GetLocalizedText("WellbeingNormeVan_HistoryChart_Period_Afternoon"),
                GetLocalizedText("WellbeingNormeVan_HistoryChart_Period_Evening")
            };
        }

        /// <summary>
        /// Until this completes, both text colours hold their default, fully transparent value, so
        /// zero-value bars and the axis would not show.
        /// </summary>
        public virtual async Task Initialize()
        {
            PrimaryTextColor = await ColorRepository.Retrieve(ColorKeys.PrimaryTextColor);
            SecondaryTextColor = await ColorRepository.Retrieve(ColorKeys.SecondaryTextColor);
        }

        public HistoricPeriod CurrentHistorySelection { get; set; }

        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            if (Entries != null)
            {
                // This runs before labels are read because it can insert padding entries that need
                // their own labels and points.
                SetCurrentSelectedIntervalForDailyGraph();
                var labels = Entries.Select(x => x.Label).ToArray();

                var valueLabelSizes = MeasureLabels(labels);

                var footerHeight = CalculateFooterHeaderHeight(valueLabelSizes, LabelOrientation);

                var itemSize = CalculateItemSize(width, height, footerHeight, HeaderHeight);

                var origin = CalculateYOrigin(itemSize.Height, HeaderHeight);
                var points = CalculatePoints(itemSize, width, origin);

                DrawBars(canvas, points, itemSize, origin);
                DrawFooter(canvas, labels, valueLabelSizes, points, itemSize, height, footerHeight);
                DrawGraphInfo(canvas, width, origin);
            }
            else
            {
                // With no entries only the axis is drawn, with its baseline HeaderMinimumMargin
                // above the bottom edge.
                DrawGraphInfo(canvas, width, height - HeaderMinimumMargin);
            }
        }

        protected void SetCurrentSelectedIntervalForDailyGraph()
        {
            // Only the daily view with at least two entries is changed. Slots follow local time:
            // hours 0-11 map to index 0, 12-17 to 1, and 18-23 to 2.
            if (CurrentHistorySelection == HistoricPeriod.Day && Entries.Count() > 1)
            {
                var now = DateTime.Now;

                if (now.Hour < 12)
                {
                    HighlightXAxisIntervalForEntryAtIndex(0);
                }
                else if (now.Hour >= 12 && now.Hour < 18)
                {
                    HighlightXAxisIntervalForEntryAtIndex(1);
                }
                else
                {
                    HighlightXAxisIntervalForEntryAtIndex(2);
                }
            }
        }

        private void HighlightXAxisIntervalForEntryAtIndex(int index)
        {
            var entryCount = Entries.Count();

            // Padding is needed when the index reaches the last entry's position or goes past it.
            // With 2 entries and index 1, one zero entry labelled for the afternoon goes in at
            // position 1, giving 3 entries with the original trailing entry still last.
            if (entryCount - 1 <= index)
            {
                InsertDummyGraphEntryIfMissing(entryCount, index);
            }

            var currentTimeEntry = Entries.ToList()[index];
            // The current slot is marked by drawing its label in black.
            currentTimeEntry.TextColor = SKColors.Black;

            Entries.ReplaceGraphEntry(index, currentTimeEntry);
        }

        private void InsertDummyGraphEntryIfMissing(int entryCount, int index)
        {
            // The first entry supplies the label colour, so padding entries match the existing
            // labels.
            var referenceTextColor = Entries.ToList()[0];
            // Starting at the trailing entry's position, one zero-valued entry is inserted for each
            // period up to the current one, ahead of the trailing entry, so the index exists after.
            for (var i = entryCount - 1; i <= index; i++)
            {
                var entry = new Entry(0f)
                {
                    TextColor = referenceTextColor.TextColor,
                    Label = _labelForToday[i]
                };

                // Each insertion wraps Entries in a new lazy sequence, so later passes see the
                // grown sequence, and positions shift by one per insert.
                Entries = Entries.InsertGraphEntry(i, entry);
            }
        }

        /// <summary>
        /// The loop stops one short of the entry count, so the last entry gets a point and a label
        /// but no bar.
        /// </summary>
        protected void DrawBars(SKCanvas canvas, SKPoint[] points, SKSize itemSize, float origin, bool isGroupedChart = false)
        {
            if (points.Length != 0)
            {
                for (var i = 0; i < Entries.Count() - 1; i++)
                {
                    var entry = Entries.ElementAt(i);
                    var value = entry.Value;
                    var point = points[i];

                    // Zero-valued entries are painted in the primary text colour instead of their
                    // own colour.
                    using (var paint = new SKPaint
                    {
                        Style = SKPaintStyle.Fill,
                        Color = value == 0f ? PrimaryTextColor.ToSKColor() : entry.Color,
                        IsAntialias = true
                    })
                    {
                        var y = Math.Min(origin, point.Y);
                        // A bar no taller than MinBarHeight collapses to zero height. At density 2
                        // the threshold is 8 pixels, so a 5-pixel bar vanishes. The top edge is
                        // whichever of origin and point lies higher.
                        var height = Math.Abs(origin - point.Y) > MinBarHeight ? Math.Abs(origin - point.Y) : 0;
                        var bar = new SKRoundRect();

                        // Grouped bars sit in the left half of the item slot and are two pixels
                        // narrower; other bars are centred on their point. The nine-patch radii
                        // round only the top corners, leaving the bottom flat on the baseline.
                        if (isGroupedChart)
                        {
                            bar.SetNinePatch(
                                SKRect.Create(
                                    point.X - itemSize.Width / 2,
                                    y,
                                    itemSize.Width / 2 - 2,
                                    height
                                ),
                                itemSize.Width / 2,
                                itemSize.Width / 2,
                                itemSize.Width / 2,
                                0);
                        }
                        else
                        {
                            bar.SetNinePatch(
                                SKRect.Create(
                                    point.X - itemSize.Width / 4,
                                    y,
                                    itemSize.Width / 2,
                                    height
                                ),
                                itemSize.Width / 2,
                                itemSize.Width / 2,
                                itemSize.Width / 2,
                                0);
                        }

                        canvas.DrawRoundRect(bar, paint);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the vertical axis from YAxisCrossoverHeight below the baseline up to the top, the
        /// baseline from the left edge to the axis, and the two hour labels beside the axis.
        /// MaxValue is truncated, so 7.9 shows as 7h.
        /// </summary>
        protected void DrawGraphInfo(SKCanvas canvas, int width, float origin)
        {
            using (var paint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = SecondaryTextColor.ToSKColor(),
                IsAntialias = true
            })
            {
                var x = width - Margin - YAxisMinimumMargin;
                paint.StrokeWidth = GraphInfoStrokeWidth;
                paint.TextSize = GraphInfoTextSize;
                canvas.DrawLine(x, origin + YAxisCrossoverHeight, x, YAxisTextMargin, paint);
                canvas.DrawLine(0, origin, x, origin, paint);
                paint.Color = SecondaryTextColor.ToSKColor();
                canvas.DrawText($"{(int) MaxValue}h", x + YAxisTextMargin, HeaderHeight, paint);
                canvas.DrawText($"0h", x + YAxisTextMargin, origin, paint);
            }
        }

        protected void DrawFooter(SKCanvas canvas, string[] labels, SKRect[] labelSizes, SKPoint[] points, SKSize itemSize, int height, float footerHeight)
        {
            // Each label sits under its bar's x position on a fixed row inside the footer and uses
            // its entry's own text colour, including the black of a highlighted slot.
            DrawLabels(
                canvas, 
                labels, 
                points.Select(p => new SKPoint(p.X, height - footerHeight + Margin)).ToArray(), 
                labelSizes,
                Entries.Select(x => x.TextColor).ToArray(),
                LabelOrientation, 
                false, 
                itemSize, 
                height);
        }

        protected SKSize CalculateItemSize(int width, int height, float footerHeight, float headerHeight)
        {
            var itemCount = Entries.Count();
            // Margin is reserved once per entry, plus the y-axis margin. For example, width 400, 4
            // entries, Margin 20 and a 44-pixel axis margin give (400-80-44)/4 = 69 pixels per
            // item.
            var itemWidth = (width - itemCount * Margin - YAxisMinimumMargin) / itemCount;
            var itemHeight = height - FooterMargin - footerHeight - headerHeight;

            return new SKSize(itemWidth, itemHeight);
        }

        protected SKPoint[] CalculatePoints(SKSize itemSize, int width, float origin)
        {
            var points = new System.Collections.Generic.List<SKPoint>();

            var chartWidth = HorizontalMargin + itemSize.Width / 2 + (Entries.Count() - 1) * (itemSize.Width + Margin);
            // Leftover width centres the bars. The daily view sets it to zero so bars stay
            // left-aligned, as the fast-movement bars of the physical chart do.
            var ms = width - chartWidth;

            if (CurrentHistorySelection == HistoricPeriod.Day)
            {
                ms = 0;
            }

            for (var i = 0; i < Entries.Count(); i++)
            {
                var entry = Entries.ElementAt(i);
                var value = entry.Value;
                var x = ms / 2 + HorizontalMargin + itemSize.Width / 2 + i * (itemSize.Width + Margin);
                // At AnimationProgress 0 every y equals origin. At 1, a value of MaxValue reaches
                // HeaderHeight and MinValue lies one item height below it, with other values
                // placed linearly in between.
                var y = HeaderHeight + ((1 - AnimationProgress) * (origin - HeaderHeight) + (MaxValue - value) / ValueRange * itemSize.Height * AnimationProgress);

                var point = new SKPoint(x, y);

                points.Add(point);
            }

            return points.ToArray();
        }

        protected float CalculateFooterHeaderHeight(SKRect[] valueLabelSizes, Orientation orientation)
        {
            // The footer starts at FooterMargin and grows only when some entry has a label.
            // Vertical labels add the widest measured label plus a margin; horizontal ones add one
            // text line plus a margin. FooterMargin 24 and LabelTextSize 24 give 72 for horizontal
            // labels.
            var footerHeight = FooterMargin;

            if (Entries.Any(e => !string.IsNullOrEmpty(e.Label)))
            {
                if (orientation == Orientation.Vertical)
                {
                    var maxLabelWidth = valueLabelSizes.Max(x => x.Width);
                    if (maxLabelWidth > 0)
                    {
                        footerHeight += maxLabelWidth + FooterMargin;
                    }
                }
                else
                {
                    footerHeight += LabelTextSize + FooterMargin;
                }
            }

            return footerHeight;
        }

        protected string GetLocalizedText(string key)
        {
            // A null key returns null without calling the localisation service.
            return key != null ? LocalizationService.GetLocalizedString(key) : null;
        }
    }
}
