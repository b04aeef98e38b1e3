// Stand-in for Microcharts' PointChart (the Microcharts package is not served): places one point per
// entry on the value scale and draws the points and their labels.
using System;
using System.Linq;
using SkiaSharp;

namespace Microcharts
{
    public class PointChart : Chart
    {
        public float PointSize { get; set; } = 14;

        public Orientation LabelOrientation { get; set; } = Orientation.Horizontal;

        public Orientation ValueLabelOrientation { get; set; } = Orientation.Horizontal;

        private float ValueRange => MaxValue - MinValue;

        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            if (Entries == null || !Entries.Any())
            {
                return;
            }

            var entries = Entries.ToArray();
            var labels = entries.Select(e => e.Label).ToArray();
            var labelSizes = MeasureLabels(labels);
            var footerHeight = LabelTextSize + 2 * Margin;
            var itemSize = new SKSize((width - (entries.Length + 1) * Margin) / entries.Length, height - footerHeight - 2 * Margin);
            var origin = CalculateYOrigin(itemSize.Height, Margin);
            var points = entries.Select((e, i) => new SKPoint(
                Margin + itemSize.Width / 2 + i * (itemSize.Width + Margin),
                Margin + (ValueRange == 0 ? itemSize.Height : (MaxValue - e.Value) / ValueRange * itemSize.Height) * AnimationProgress
                    + (1 - AnimationProgress) * (origin - Margin))).ToArray();

            for (var i = 0; i < points.Length; i++)
            {
                using (var paint = new SKPaint { Style = SKPaintStyle.Fill, Color = entries[i].Color, IsAntialias = true })
                {
                    canvas.DrawCircle(points[i], PointSize / 2, paint);
                }
            }

            DrawLabels(canvas, labels, points.Select(p => new SKPoint(p.X, height - footerHeight + Margin)).ToArray(), labelSizes,
                entries.Select(e => e.TextColor).ToArray(), LabelOrientation, false, itemSize, height);
        }

        /// <summary>
        /// The bounds of each text at the label text size (empty for a missing text).
        /// </summary>
        protected SKRect[] MeasureLabels(string[] labels)
        {
            using (var paint = new SKPaint { TextSize = LabelTextSize })
            {
                return labels.Select(text =>
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        return SKRect.Empty;
                    }

                    var bounds = new SKRect();
                    paint.MeasureText(text, ref bounds);
                    return bounds;
                }).ToArray();
            }
        }

        /// <summary>
        /// The y coordinate of the value 0 within an item area of the given height below the header.
        /// </summary>
        protected float CalculateYOrigin(float itemHeight, float headerHeight)
        {
            if (MaxValue <= 0)
            {
                return headerHeight;
            }

            if (MinValue >= 0 || ValueRange == 0)
            {
                return headerHeight + itemHeight;
            }

            return headerHeight + MaxValue / ValueRange * itemHeight;
        }

        /// <summary>
        /// Draws each text centred on its point, in its colour, horizontally or turned upright.
        /// Texts on top are drawn above the point, the others below it.
        /// </summary>
        protected void DrawLabels(SKCanvas canvas, string[] texts, SKPoint[] points, SKRect[] sizes, SKColor[] colors,
            Orientation orientation, bool isTop, SKSize itemSize, int height)
        {
            for (var i = 0; i < Math.Min(texts.Length, points.Length); i++)
            {
                var text = texts[i];
                if (string.IsNullOrEmpty(text))
                {
                    continue;
                }

                var size = sizes[i];
                var point = points[i];
                using (var paint = new SKPaint { TextSize = LabelTextSize, IsAntialias = true, Color = colors[i], IsStroke = false })
                {
                    if (orientation == Orientation.Vertical)
                    {
                        canvas.Save();
                        canvas.RotateDegrees(90, point.X, point.Y);
                        canvas.DrawText(text, point.X, point.Y - size.MidY, paint);
                        canvas.Restore();
                    }
                    else
                    {
                        var y = isTop ? point.Y - size.Height : point.Y + size.Height;
                        canvas.DrawText(text, point.X - size.MidX, y, paint);
                    }
                }
            }
        }
    }
}
