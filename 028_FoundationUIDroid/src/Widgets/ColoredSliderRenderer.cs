/*
 * Lets ColoredSlider colour the Android SeekBar: the filled bar before the handle, the track after
 * it and the handle itself. It can also replace the handle with a drawable resource.
 * OnElementChanged applies all four values once, then OnElementPropertyChanged applies again only
 * the one whose property name changed. Every setter writes straight to Control, so they run only
 * after the null checks in those two methods.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(FoundationUI.Core.Views.Controls.ColoredSlider), typeof(FoundationUI.Droid.Widgets.ColoredSliderRenderer))]
namespace FoundationUI.Droid.Widgets
{
    using System.ComponentModel;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using FoundationUI.Core.Views.Controls;

    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Widget;
    using Xamarin.Forms.Platform.Android.FastRenderers;
    
    public class ColoredSliderRenderer : SliderRenderer
    {
        /// <summary>
        /// Kept so the handle drawable resource can be looked up by name.
        /// </summary>
        readonly Context _context;
        public ColoredSliderRenderer(Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Slider> e)
        {
            base.OnElementChanged(e);
            
            if (Control == null || e?.NewElement == null)
            {
                return;
            }

            // Any element that isn't a ColoredSlider keeps the base renderer's look.
            var slider = e.NewElement as ColoredSlider;
            if (slider == null)
            {
                return;
            }
            SetMinimumBarColor(slider.MinimumBarColor);
            SetMaximumBarColor(slider.MaximumBarColor);
            SetHandleColor(slider.HandleColor);
            SetHandleImageSource(slider.HandleImageSource);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var formsSlider = Element as ColoredSlider;
            var droidSlider = Control;

            if (formsSlider == null || droidSlider == null || e == null)
            {
                return;
            }

            // These strings must match the bindable property names on ColoredSlider, or that
            // change is skipped with no error.
            if (e.PropertyName.Equals("HandleColor"))
            {
                SetHandleColor(formsSlider.HandleColor);
            }
            else if (e.PropertyName.Equals("HandleImageSource"))
            {
                SetHandleImageSource(formsSlider.HandleImageSource);
            }
            else if (e.PropertyName.Equals("MinimumBarColor"))
            {
                SetMinimumBarColor(formsSlider.MinimumBarColor);
            }
            else if (e.PropertyName.Equals("MaximumBarColor"))
            {
                SetMaximumBarColor(formsSlider.MaximumBarColor);
            }
        }

        private void SetHandleColor(Xamarin.Forms.Color colorToSet)
        {
            // SrcIn recolours the visible pixels of the current thumb drawable and keeps its
            // shape.
            Control.Thumb.SetColorFilter(new PorterDuffColorFilter(colorToSet.ToAndroid(),
                PorterDuff.Mode.SrcIn));
        }

        void SetHandleImageSource(string sliderHandleImageSource)
        {
            // A null or empty name keeps whatever thumb is already set, so clearing the property
            // does not bring back the default handle.
            if (string.IsNullOrEmpty(sliderHandleImageSource))
            {
                return;
            }

            Control.SetThumb(ResourceManager.GetDrawable(_context, sliderHandleImageSource));
        }

        void SetMinimumBarColor(Xamarin.Forms.Color colorToBeSet)
        {
            // Progress is the part of the track from the start up to the handle, the minimum side.
            Control.ProgressTintList = ColorStateList.ValueOf(colorToBeSet.ToAndroid());
            Control.ProgressTintMode = PorterDuff.Mode.SrcIn;
        }

        void SetMaximumBarColor(Xamarin.Forms.Color colorToBeSet)
        {
            // Progress background is the rest of the track beyond the handle.
            Control.ProgressBackgroundTintList = ColorStateList.ValueOf(colorToBeSet.ToAndroid());
            Control.ProgressBackgroundTintMode = PorterDuff.Mode.SrcIn;
        }
    }
}
