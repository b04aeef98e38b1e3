// Stand-in for Mono.Android's Android.Graphics and Android.Graphics.Drawables: colours, paints and drawables keep
// the values they were given, a Canvas records the drawing calls, bitmaps hold ARGB pixels. BitmapFactory decodes
// no image format: like Android for data it cannot read, it returns null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            _argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color LightBlue => new Color(unchecked((int)0xFFADD8E6));
        public static Color Transparent => new Color(0);

        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;
        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;

        public static explicit operator int(Color color) => color._argb;

        public override string ToString() => $"#{_argb:X8}";
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            Clear,
            Src,
            Dst,
            SrcOver,
            DstOver,
            SrcIn,
            DstIn,
            SrcOut,
            DstOut,
            SrcAtop,
            DstAtop,
            Xor,
            Multiply,
            Screen
        }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
            Color = color;
            Mode = mode;
        }

        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;
        public float TextSize { get; set; } = 12f;
        public float StrokeWidth { get; set; }
        public Style PaintStyle { get; private set; } = Style.Fill;

        public void SetStyle(Style style) => PaintStyle = style;

        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(Rect r)
        {
            Left = r.Left;
            Top = r.Top;
            Right = r.Right;
            Bottom = r.Bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    public class Canvas : Java.Lang.Object
    {
        /// <summary>Stand-in record: the drawing calls made, one line each.</summary>
        public IList<string> Operations { get; } = new List<string>();

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
            => Operations.Add($"line {startX},{startY} {stopX},{stopY} {paint?.Color}");

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
            => Operations.Add($"roundrect {rect.Left},{rect.Top},{rect.Right},{rect.Bottom} r{rx},{ry} {paint?.Color} {paint?.PaintStyle}");

        public void DrawRect(Rect r, Paint paint)
            => Operations.Add($"rect {r.Left},{r.Top},{r.Right},{r.Bottom} {paint?.Color} {paint?.PaintStyle}");
    }

    public enum Format
    {
        None = 0,
        Rgba8888 = 1,
        Rgb565 = 4,
        Rgba4444 = 7,
        A8 = 8
    }

    public class AndroidBitmapInfo
    {
        public Format Format { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class Bitmap : Java.Lang.Object
    {
        private readonly int[] _pixels;
        private GCHandle _locked;

        internal Bitmap(int width, int height, int[] pixels)
        {
            Width = width;
            Height = height;
            _pixels = pixels;
        }

        public int Width { get; }
        public int Height { get; }

        public int GetPixel(int x, int y)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
                throw new Java.Lang.IllegalArgumentException("x and y must be within the bitmap");
            return _pixels[y * Width + x];
        }

        public AndroidBitmapInfo GetBitmapInfo() => new AndroidBitmapInfo { Format = Format.Rgba8888, Width = Width, Height = Height };

        public IntPtr LockPixels()
        {
            if (!_locked.IsAllocated)
                _locked = GCHandle.Alloc(_pixels, GCHandleType.Pinned);
            return _locked.AddrOfPinnedObject();
        }

        public void UnlockPixels()
        {
            if (_locked.IsAllocated)
                _locked.Free();
        }

        protected override void Dispose(bool disposing)
        {
            UnlockPixels();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>The stand-in reads no image format, so every stream gives null, as Android does for unreadable data.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            return null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();

        /// <summary>Stand-in record: the colour filter last set.</summary>
        public ColorFilter AppliedColorFilter { get; protected set; }

        public abstract int Opacity { get; }
        public abstract void Draw(Canvas canvas);
        public abstract void SetAlpha(int alpha);
        public abstract void SetColorFilter(ColorFilter colorFilter);
    }

    public class GradientDrawable : Drawable
    {
        public int Color { get; private set; }
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }
        public Android.Graphics.Color StrokeColor { get; private set; }
        public int Alpha { get; private set; } = 255;

        public void SetColor(int argb) => Color = argb;
        public void SetCornerRadius(float radius) => CornerRadius = radius;

        public void SetStroke(int width, Android.Graphics.Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public override int Opacity => -3;

        public override void Draw(Canvas canvas)
        {
            var fill = new Paint { Color = new Android.Graphics.Color(Color) };
            canvas.DrawRoundRect(new RectF(Bounds), CornerRadius, CornerRadius, fill);
            if (StrokeWidth > 0)
            {
                var stroke = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth };
                stroke.SetStyle(Paint.Style.Stroke);
                canvas.DrawRoundRect(new RectF(Bounds), CornerRadius, CornerRadius, stroke);
            }
        }

        public override void SetAlpha(int alpha) => Alpha = alpha;
        public override void SetColorFilter(ColorFilter colorFilter) => AppliedColorFilter = colorFilter;
    }

    public class StateListDrawable : Drawable
    {
        public IList<(int[] StateSet, Drawable Drawable)> States { get; } = new List<(int[], Drawable)>();

        public void AddState(int[] stateSet, Drawable drawable) => States.Add((stateSet, drawable));

        /// <summary>An empty state set matches every state, so the first such entry is drawn.</summary>
        private Drawable Current
        {
            get
            {
                foreach (var state in States)
                    if (state.StateSet.Length == 0)
                        return state.Drawable;
                return null;
            }
        }

        public override int Opacity => Current?.Opacity ?? -2;

        public override void Draw(Canvas canvas)
        {
            if (Current == null)
                return;
            Current.Bounds = Bounds;
            Current.Draw(canvas);
        }

        public override void SetAlpha(int alpha) => Current?.SetAlpha(alpha);
        public override void SetColorFilter(ColorFilter colorFilter) => AppliedColorFilter = colorFilter;
    }

    public class InsetDrawable : Drawable
    {
        public InsetDrawable(Drawable drawable, int inset)
        {
            Drawable = drawable;
            Inset = inset;
        }

        public Drawable Drawable { get; }
        public int Inset { get; }

        public override int Opacity => Drawable?.Opacity ?? -2;

        public override void Draw(Canvas canvas)
        {
            if (Drawable == null)
                return;
            Drawable.Bounds = new Rect(Bounds.Left + Inset, Bounds.Top + Inset, Bounds.Right - Inset, Bounds.Bottom - Inset);
            Drawable.Draw(canvas);
        }

        public override void SetAlpha(int alpha) => Drawable?.SetAlpha(alpha);
        public override void SetColorFilter(ColorFilter colorFilter) => Drawable?.SetColorFilter(colorFilter);
    }

    /// <summary>A drawable made from an image file (the file is named, not read).</summary>
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, string filepath)
        {
            FilePath = filepath;
        }

        public string FilePath { get; }

        public override int Opacity => -3;
        public override void Draw(Canvas canvas) => canvas.Operations.Add($"image {FilePath}");
        public override void SetAlpha(int alpha) { }
        public override void SetColorFilter(ColorFilter colorFilter) => AppliedColorFilter = colorFilter;
    }
}
