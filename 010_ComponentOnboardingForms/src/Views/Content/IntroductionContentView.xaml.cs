using Component.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views.Content
{
    /// <summary>
    /// Onboarding content of the welcome page: a title and a text from the strings file.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroductionContentView : ContentView
    {
        public IntroductionContentView(ILocalizationService localizationService)
        {
            InitializeComponent();
            TitleLabel.Text = localizationService.GetLocalizedString("Onboarding_Introduction_Title");
            TextLabel.Text = localizationService.GetLocalizedString("Onboarding_Introduction_Text");
        }
    }
}
