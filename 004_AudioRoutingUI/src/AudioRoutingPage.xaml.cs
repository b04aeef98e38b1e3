/*
 * Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AudioRouting.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AudioRoutingPage : ContentPage
	{
		public AudioRoutingPage()
		{
			BindingContext = BindingContext as AudioRoutingViewModel;

			// Creates the controls declared in the page's XAML.
			InitializeComponent();
		}
	}
}
