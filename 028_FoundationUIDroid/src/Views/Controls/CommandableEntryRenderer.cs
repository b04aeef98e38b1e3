/*
 * Makes Android show a numeric keyboard for CommandableEntry that also accepts a minus sign and a
 * decimal point, leaving everything else to the stock entry renderer.
 */
[assembly: Xamarin.Forms.ExportRenderer(typeof(FoundationUI.Core.Views.Controls.CommandableEntry), typeof(FoundationUI.Droid.Views.Controls.CommandableEntryRenderer))]
namespace FoundationUI.Droid.Views.Controls
{
    using Android.Content;
    using Android.Text;
    using Android.Widget;
    using FoundationUI.Core.Views.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;

    /// <summary>
    /// CYRALIA-3 CommandableEntryRenderer class
    /// </summary>
    public class CommandableEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// CYRALIA-3 Initializes a new instance of the CommandableEntryRenderer class
        /// </summary>
        public CommandableEntryRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// CYRALIA-3 OnElementChanged method
        /// </summary>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Control is the native EditText that the base call just created, so the input type is
            // set after base.OnElementChanged, and again each time the element changes.
            var testEntry = Control;
            testEntry.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;
        }
    }
}
