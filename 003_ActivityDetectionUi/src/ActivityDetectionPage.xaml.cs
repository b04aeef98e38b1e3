using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ActivityDetection.Ui
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityDetectionPage : ContentPage
    {
        /// <summary>
        /// The navigation service supplies the BindingContext (ActivityDetectionViewModel).
        /// </summary>
        public ActivityDetectionPage()
        {
            InitializeComponent();
        }
    }
}
