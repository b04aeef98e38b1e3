/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from its XAML at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ActivityDetection.Ui
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityDetectionDetailsPage : ContentPage
    {
        public ActivityDetectionDetailsPage()
        {
            // Builds the controls declared in the XAML, so it must run before they are accessed.
            InitializeComponent();
        }
    }
}
