using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.PairingIdSync.Forms.View
{
    /// <summary>
    /// Loader popup shown while the pairing id is fetched; it has no view model.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityLoaderPage : PopupPage
    {
        public ActivityLoaderPage()
        {
            InitializeComponent();
        }
    }
}
