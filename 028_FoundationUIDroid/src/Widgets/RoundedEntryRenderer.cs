/*
 * Gives RoundedEntry a white background with a gray outline and rounded ends on Android. The
 * background is rebuilt on every size change so the radius follows the current size.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(FoundationUI.Core.Views.Controls.RoundedEntry), typeof(FoundationUI.Droid.Widgets.RoundedEntryRenderer))]
namespace FoundationUI.Droid.Widgets
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;

    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    public class RoundedEntryRenderer : EntryRenderer
    {
        public RoundedEntryRenderer(Context context) : base(context)
        {
           
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                var entry = e.NewElement;

                // The final size is not known when the element attaches, so the background is
                // built in the SizeChanged handler instead.
                entry.SizeChanged += (s, args) =>
                {
                    // This is twice the shorter side. For example, 200 by 40 gives 80, well past
                    // half the height, which aims for fully rounded ends.
                    var diameter = (float) Math.Min(entry.Width, entry.Height) * 2;

                    var drawable = new GradientDrawable();
                    drawable.SetColor((int) Android.Graphics.Color.White);
                    drawable.SetCornerRadius(diameter);
                    drawable.SetStroke(1, Xamarin.Forms.Color.Gray.ToAndroid());

                    var stateDrawable = new StateListDrawable();
                    // An empty state set matches every state, so this background shows whether the
                    // field is focused, pressed or idle.
                    stateDrawable.AddState(new int[] {}, drawable);

                    Control.SetBackground(stateDrawable);
                };
            }
        }
    }
}
