using Component.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views.Content
{
    /// <summary>
    /// Onboarding content of the wellbeing feature page: a title and a text from the strings file.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WellbeingOnboardingView : ContentView
    {
        public WellbeingOnboardingView(ILocalizationService localizationService)
        {
            InitializeComponent();
            TitleLabel.Text = localizationService.GetLocalizedString("Onboarding_Wellbeing_Title");
            TextLabel.Text = localizationService.GetLocalizedString("Onboarding_Wellbeing_Text");
        }
    }
}
