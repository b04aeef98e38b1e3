/*
 * Draws a single-entry circular progress gauge with SkiaSharp: a faint 330-degree background
 * track, then a coloured arc whose sweep follows the first entry's value within
 * MinValue..MaxValue, scaled by the animation progress. DrawContent computes the centre, radius
 * and stroke width once and passes them to both helpers, so the two arcs line up. The background
 * is drawn first so the progress arc lies on top of it.
 */
using System;
using System.Linq;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Charts
{
	public class CircularProgressBar : Chart
	{
	    /// <summary>
	    /// A negative value means unset; DrawContent then uses a 10-pixel stroke.
	    /// </summary>
	    public float LineSize { get; set; } = -1;

	    public byte LineAreaAlpha { get; set; } = 70;

	    public float StartAngle { get; set; } = -90;

	    /// <summary>
	    /// A negative value means unset; DrawContent then fits the circle inside the smaller canvas
	    /// side, less Margin on each side.
	    /// </summary>
	    public float Radius { get; set; } = -1;

        public float MinValue { get; set; } = 0f;

	    public float MaxValue { get; set; } = 100f;

        private float ValueRange => MaxValue - MinValue;

        private void DrawProgressBarBackground(SKCanvas canvas, float radius, int cx, int cy, float strokeWidth)
        {
            using (var arcPaint = new SKPaint())
            {
                arcPaint.Style = SKPaintStyle.Stroke;
                arcPaint.StrokeWidth = strokeWidth;
                arcPaint.Color = BackgroundColor.WithAlpha(LineAreaAlpha);
                arcPaint.IsAntialias = true;
                arcPaint.StrokeCap = SKStrokeCap.Round;
                using (var arcPath = new SKPath())
                {
                    // The background track always sweeps 330 degrees from the start point.
                    var start = 330f;
                    // Negative angles are used as given, while zero or positive ones are pushed 15
                    // degrees further clockwise. With the default -90, both arcs begin at the top
                    // of the circle.
                    var startPoint = StartAngle < 0f ? StartAngle : 15f + StartAngle;
                    arcPath.AddArc(SKRect.Create(cx - radius, cy - radius, 2 * radius, 2 * radius), startPoint, start);
                    canvas.DrawPath(arcPath, arcPaint);
                }
            }
        }

        private void DrawCurrentProgress(SKCanvas canvas, Entry entry, float radius, int cx, int cy, float strokeWidth)
        {
            using (var arcPaint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                StrokeWidth = strokeWidth,
                StrokeCap = SKStrokeCap.Round,
                Color = entry.Color,
                IsAntialias = true
            })
            using (var arcPath = new SKPath())
            {
                // Sweep in degrees: a value of 50 in the default 0..100 range at full animation
                // gives 330*50/100 = 165. The absolute value is taken, so -50 draws the same arc
                // as 50.
                var end = (AnimationProgress*330f*(Math.Abs(entry.Value) - MinValue))/ValueRange;
                var startPoint = StartAngle < 0f ? StartAngle : 15f + StartAngle;
                arcPath.AddArc(SKRect.Create(cx - radius, cy - radius, 2 * radius, 2 * radius), startPoint, end);
                canvas.DrawPath(arcPath, arcPaint);
            }
        }

        public override void DrawContent(SKCanvas canvas, int width, int height)
        {
            if (Entries != null)
            {
                canvas.Clear(SKColors.Transparent);
                var totalRadius = ((System.Math.Min(width, height) - 2*Margin)/2);
                var cx = width/2;
                var cy = height/2;
                var strokeWidth = LineSize < 0 ? 10f : LineSize;
                var radius = Radius < 0 ? totalRadius : Radius;
                // Only the first entry is shown, and ElementAt throws if Entries is empty.
                var entry = Entries.ElementAt(0);
                DrawProgressBarBackground(canvas, radius, cx, cy, strokeWidth);
                DrawCurrentProgress(canvas, entry, radius, cx, cy, strokeWidth);
            }
        }
    }
}
