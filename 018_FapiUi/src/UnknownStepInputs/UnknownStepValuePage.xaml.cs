/*
 * Xamarin.Forms page whose whole layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.UnknownStepInputs
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnknownStepValuePage : ContentPage
	{
		public UnknownStepValuePage ()
		{
			// Builds the controls declared in the XAML; they exist only after this call.
			InitializeComponent ();
		}
	}
}
