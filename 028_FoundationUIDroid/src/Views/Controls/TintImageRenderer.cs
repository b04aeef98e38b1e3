/*
 * Tints TintImage pictures on Android with a colour filter. When an element attaches, it is stored
 * in a field and the tint is applied. After that, only changes to TintColor apply it again.
 * SetTint reads the stored element, so it does nothing until OnElementChanged has stored one.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(FoundationUI.Core.Views.Controls.TintImage), typeof(FoundationUI.Droid.Views.Controls.TintImageRenderer))]
namespace FoundationUI.Droid.Views.Controls
{
    using System.ComponentModel;

    using Android.Content;
    using Android.Graphics;
    using FoundationUI.Core.Views.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    /// <summary>
    /// CYRALIA-3 TintImageRenderer class
    /// </summary>
    public class TintImageRenderer : ImageRenderer
    {
        /// <summary>
        /// CYRALIA-3 Backing variable for TintElement property
        /// </summary>
        protected TintImage TintElement;
        
        /// <summary>
        /// CYRALIA-3 Initializes a new instance of the TintImageRenderer class
        /// </summary>
        public TintImageRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// CYRALIA-3 OnElementChanged method
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                return;
            }

            if (e.NewElement == null)
            {
                return;
            }

            // The direct cast relies on the export attribute mapping this renderer to TintImage.
            // The stored element is what SetTint reads on later property changes.
            TintElement = (TintImage) e.NewElement;

            SetTint();
        }

        /// <summary>
        /// CYRALIA-3 OnElementPropertyChanged method
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Other property changes are left to the base renderer, and the current filter stays
            // as it is.
            var changed = e.PropertyName == TintImage.TintColorProperty.PropertyName;

            if (changed)
            {
                SetTint();
            }
        }

        /// <summary>
        /// CYRALIA-3 SetTint method
        /// </summary>
        private void SetTint()
        {
            if (TintElement == null)
            {
                return;
            }

            // Transparent means no tint here: the filter is removed so the image keeps its own
            // colours, instead of being painted invisible.
            if (TintElement.TintColor == Xamarin.Forms.Color.Transparent)
            {
                Control.ClearColorFilter();
                return;
            }

            // SrcIn keeps the image's alpha and replaces its colour, so a red tint turns every
            // visible pixel red while transparent areas stay clear.
            Control.SetColorFilter(
                TintElement.TintColor.ToAndroid(),
                PorterDuff.Mode.SrcIn);
        }
    }
}
