using Component.ADB2CAuthorization.ViewModel;
using Xamarin.Forms.Xaml;

namespace Component.ADB2CAuthorization.Forms.View
{
    /// <summary>
    /// Introduction (sign-up) page of the Vibe brand: sign up only, no guest path.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroductionPage : BaseIntroductionPage
    {
        public IntroductionPage(IntroductionViewModel introductionViewModel)
        {
            BindingContext = introductionViewModel;
            InitializeComponent();
        }
    }
}
