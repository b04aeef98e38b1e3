/*
 * Draws a box as an Android Drawable in one of two modes, chosen by the constructor. The four-flag
 * constructor switches to inner-border mode, where only the selected edges are drawn as lines with
 * BorderPaint. The parameterless constructor draws the full bounds as a filled and/or outlined
 * rectangle, rounded when CornerRadius is positive. Both constructors call SetupDefaults first, so
 * both paints exist before any property is changed.
 */
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Component.Wellbeing.NormeVan.Forms.Droid.Views
{
    public class CustomBoxView : Drawable
    {
        /// <summary>
        /// Set only by the four-flag constructor. When it is true, Draw ignores FillBox, DrawBorder
        /// and CornerRadius.
        /// </summary>
        private bool _drawOnlyInnerBorder;
        private bool _drawLeftBorder;
        private bool _drawTopBorder;
        private bool _drawRightBorder;
        private bool _drawBottomBorder;

        public float CornerRadius { get; set; }
        public int StrokeWidth { get; set; }
        public Color BorderColor { get; set; }
        public Paint BorderPaint { get; set; }
        public Color FillColor { get; set; }
        public Paint FillPaint { get; set; }
        /// <summary>
        /// Both flags start as false, so a box built with the parameterless constructor draws
        /// nothing until one of them is set.
        /// </summary>
        public bool DrawBorder { get; set; }
        public bool FillBox { get; set; }

        public CustomBoxView()
        {
            SetupDefaults();
        }

        public CustomBoxView(bool drawLeftBorder, bool drawTopBorder, bool drawRightBorder, bool drawBottomBorder)
        {
            SetupDefaults();
            _drawOnlyInnerBorder = true;
            _drawBottomBorder = drawBottomBorder;
            _drawLeftBorder = drawLeftBorder;
            _drawRightBorder = drawRightBorder;
            _drawTopBorder = drawTopBorder;
        }

        public override int Opacity
        {
            get
            {
                return 0;
            }
        }

        public override void Draw(Canvas canvas)
        {
            if (_drawOnlyInnerBorder)
            {
                // Edges are drawn in the order top, right, left, bottom, each with BorderPaint's
                // stroke width.
                if (_drawTopBorder)
                {
                    canvas.DrawLine(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Top, BorderPaint);
                }

                if (_drawRightBorder)
                {
                    canvas.DrawLine(Bounds.Right - StrokeWidth, Bounds.Top, Bounds.Right, Bounds.Bottom, BorderPaint);
                }

                if (_drawLeftBorder)
                {
                    canvas.DrawLine(Bounds.Left, Bounds.Top, Bounds.Left + StrokeWidth, Bounds.Bottom, BorderPaint);
                }

                if (_drawBottomBorder)
                {
                    canvas.DrawLine(Bounds.Left, Bounds.Bottom, Bounds.Right, Bounds.Bottom, BorderPaint);
                }
            }
            else
            {
                // For example, CornerRadius 10 with FillBox set fills a rectangle with radius 10
                // on both axes. A radius of 0 or below falls back to square corners.
                if (CornerRadius > 0)
                {
                    // The fill is drawn before the outline, so the border stays on top.
                    if (FillBox)
                    {
                        canvas.DrawRoundRect(new RectF(Bounds), CornerRadius, CornerRadius, FillPaint);
                    }

                    if (DrawBorder)
                    {
                        canvas.DrawRoundRect(new RectF(Bounds), CornerRadius, CornerRadius, BorderPaint);
                    }
                }
                else
                {
                    if (FillBox)
                    {
                        canvas.DrawRect(Bounds, FillPaint);
                    }

                    if (DrawBorder)
                    {
                        canvas.DrawRect(Bounds, BorderPaint);
                    }
                }
            }
        }

        public override void SetAlpha(int alpha)
        {
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
        }

        /// <summary>
        /// The default border is a black stroke 10 px wide and the default fill is solid white.
        /// Callers may replace either Paint, as the renderer does with BorderPaint.
        /// </summary>
        private void SetupDefaults()
        {
            BorderPaint = new Paint();
            BorderPaint.SetStyle(Paint.Style.Stroke);
            BorderPaint.Color = Color.Black;
            BorderPaint.StrokeWidth = 10f;

            FillPaint = new Paint();
            FillPaint.SetStyle(Paint.Style.Fill);
            FillPaint.Color = Color.White;
        }
    }
}
