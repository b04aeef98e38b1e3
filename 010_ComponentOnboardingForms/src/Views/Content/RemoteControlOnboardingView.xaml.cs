using Component.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views.Content
{
    /// <summary>
    /// Onboarding content of the remote control feature page: a title and a text from the strings file.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoteControlOnboardingView : ContentView
    {
        public RemoteControlOnboardingView(ILocalizationService localizationService)
        {
            InitializeComponent();
            TitleLabel.Text = localizationService.GetLocalizedString("Onboarding_RemoteControl_Title");
            TextLabel.Text = localizationService.GetLocalizedString("Onboarding_RemoteControl_Text");
        }
    }
}
