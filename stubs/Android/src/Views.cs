// Stand-in for Mono.Android's Android.Views, Android.Widget, Android.Text and Android.Util: views keep the values
// they are given (nothing is drawn on a screen); view groups keep their children; the window manager reports a
// stand-in screen of 1080 x 1920 pixels at density 2.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public Resources Resources => Context?.Resources ?? Resources.System;
        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public bool ClipToOutline { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsFocused { get; private set; }
        public IViewParent Parent { get; internal set; }
        public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }

        public event EventHandler Click;

        public void SetBackground(Drawable background) => Background = background;

        public void SetBackgroundColor(Color color)
        {
            var drawable = new GradientDrawable();
            drawable.SetColor((int)color);
            Background = drawable;
        }

        public void SetPadding(int left, int top, int right, int bottom) => Padding = (left, top, right, bottom);

        public void ClearFocus() => IsFocused = false;

        public void Invalidate()
        {
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
            _children.Add(child);
            child.Parent = this;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
        {
        }

        public int X { get; set; }
        public int Y { get; set; }
        public float HorizontalMargin { get; set; }
        public float VerticalMargin { get; set; }
        public GravityFlags Gravity { get; set; }

        /// <summary>Copies the other's values into this one; returns a non-zero mask when anything changed.</summary>
        public int CopyFrom(WindowManagerLayoutParams o)
        {
            var changed = X != o.X || Y != o.Y || HorizontalMargin != o.HorizontalMargin || VerticalMargin != o.VerticalMargin
                          || Gravity != o.Gravity || Width != o.Width || Height != o.Height;
            X = o.X;
            Y = o.Y;
            HorizontalMargin = o.HorizontalMargin;
            VerticalMargin = o.VerticalMargin;
            Gravity = o.Gravity;
            Width = o.Width;
            Height = o.Height;
            return changed ? 1 : 0;
        }
    }

    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public Drawable BackgroundDrawable { get; private set; }
        public bool ClipToOutline { get; private set; }

        public void SetGravity(GravityFlags gravity) => Attributes.Gravity = gravity;
        public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;
        public void SetClipToOutline(bool clipToOutline) => ClipToOutline = clipToOutline;
    }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics) => outMetrics.CopyFrom(DisplayMetrics.Screen());
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
        public float TextSize { get; set; } = 14f;
        public Color TextColor { get; private set; } = Color.Black;
        public Typeface Typeface { get; private set; } = Typeface.Default;
        public TypefaceStyle TypefaceStyle { get; private set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public void SetTextColor(Color color) => TextColor = color;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics) / Resources.DisplayMetrics.ScaledDensity;

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Typeface = tf;
            TypefaceStyle = style;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        /// <summary>Stand-in record: the colour filter applied to the image, or null.</summary>
        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);

        public void ClearColorFilter() => ColorFilter = null;
    }

    public class SeekBar : View
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public Drawable Thumb { get; private set; } = new GradientDrawable();
        public ColorStateList ProgressTintList { get; set; }
        public PorterDuff.Mode? ProgressTintMode { get; set; }
        public ColorStateList ProgressBackgroundTintList { get; set; }
        public PorterDuff.Mode? ProgressBackgroundTintMode { get; set; }
        public int Max { get; set; } = 100;
        public int Progress { get; set; }

        public void SetThumb(Drawable thumb) => Thumb = thumb;
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    /// <summary>A number wheel: an editable centre field (an EditText child) drawn with the selector-wheel paint.</summary>
    public class NumberPicker : LinearLayout
    {
        private readonly Paint mSelectorWheelPaint = new Paint();
        private readonly EditText _input;
        private int _value;

        public NumberPicker(Context context) : base(context)
        {
            _input = new EditText(context);
            AddView(_input);
            Orientation = Orientation.Vertical;
        }

        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public string[] DisplayedValues { get; private set; }
        public bool WrapSelectorWheel { get; set; }
        public int SelectionDividerHeight { get; set; }

        public float TextSize
        {
            get => mSelectorWheelPaint.TextSize;
            set => mSelectorWheelPaint.TextSize = value;
        }

        /// <summary>Values outside MinValue..MaxValue are clamped (or wrapped when the wheel wraps), as on Android.</summary>
        public int Value
        {
            get => _value;
            set
            {
                if (value < MinValue)
                    value = WrapSelectorWheel ? MaxValue : MinValue;
                if (value > MaxValue)
                    value = WrapSelectorWheel ? MinValue : MaxValue;
                _value = value;
                var index = _value - MinValue;
                _input.Text = DisplayedValues != null && index >= 0 && index < DisplayedValues.Length ? DisplayedValues[index] : _value.ToString();
            }
        }

        public void SetDisplayedValues(string[] displayedValues) => DisplayedValues = displayedValues;

        public void SetTextColor(Color color)
        {
            mSelectorWheelPaint.Color = color;
            _input.SetTextColor(color);
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }

        internal static DisplayMetrics Screen() => new DisplayMetrics
        {
            Density = 2f, ScaledDensity = 2f, WidthPixels = 1080, HeightPixels = 1920, Xdpi = 320f, Ydpi = 320f
        };

        internal void CopyFrom(DisplayMetrics o)
        {
            Density = o.Density;
            ScaledDensity = o.ScaledDensity;
            WidthPixels = o.WidthPixels;
            HeightPixels = o.HeightPixels;
            Xdpi = o.Xdpi;
            Ydpi = o.Ydpi;
        }
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit switch
            {
                ComplexUnitType.Dip => value * metrics.Density,
                ComplexUnitType.Sp => value * metrics.ScaledDensity,
                ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
                ComplexUnitType.In => value * metrics.Xdpi,
                ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
                _ => value
            };
        }
    }
}
