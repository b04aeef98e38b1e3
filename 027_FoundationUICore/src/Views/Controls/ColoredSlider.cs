using Xamarin.Forms;

namespace FoundationUI.Core.Views.Controls
{
    /// <summary>
    /// A slider with its own bar and handle colours and an optional handle image.
    /// </summary>
    public class ColoredSlider : Slider
    {
        public static readonly BindableProperty MinimumBarColorProperty =
            BindableProperty.Create(nameof(MinimumBarColor), typeof(Color), typeof(ColoredSlider), Color.Default);

        public static readonly BindableProperty MaximumBarColorProperty =
            BindableProperty.Create(nameof(MaximumBarColor), typeof(Color), typeof(ColoredSlider), Color.Default);

        public static readonly BindableProperty HandleColorProperty =
            BindableProperty.Create(nameof(HandleColor), typeof(Color), typeof(ColoredSlider), Color.Default);

        public static readonly BindableProperty HandleImageSourceProperty =
            BindableProperty.Create(nameof(HandleImageSource), typeof(string), typeof(ColoredSlider));

        public Color MinimumBarColor
        {
            get => (Color)GetValue(MinimumBarColorProperty);
            set => SetValue(MinimumBarColorProperty, value);
        }

        public Color MaximumBarColor
        {
            get => (Color)GetValue(MaximumBarColorProperty);
            set => SetValue(MaximumBarColorProperty, value);
        }

        public Color HandleColor
        {
            get => (Color)GetValue(HandleColorProperty);
            set => SetValue(HandleColorProperty, value);
        }

        public string HandleImageSource
        {
            get => (string)GetValue(HandleImageSourceProperty);
            set => SetValue(HandleImageSourceProperty, value);
        }
    }
}
