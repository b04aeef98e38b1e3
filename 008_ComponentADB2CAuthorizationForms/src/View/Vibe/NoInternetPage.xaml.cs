using Component.ADB2CAuthorization.ViewModel;
using Xamarin.Forms.Xaml;

namespace Component.ADB2CAuthorization.Forms.View.Vibe
{
    /// <summary>
    /// No-internet page of the Vibe brand: Try again re-checks the connection.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoInternetPage : BaseIntroductionPage
    {
        public NoInternetPage(NoInternetViewModel noInternetViewModel)
        {
            BindingContext = noInternetViewModel;
            InitializeComponent();
        }
    }
}
