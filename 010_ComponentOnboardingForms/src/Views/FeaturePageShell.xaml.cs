using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views
{
    /// <summary>
    /// Popup that shows the feature pages one at a time; its binding context is the
    /// FeaturePageShellViewModel that the onboarding service sets.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeaturePageShell : PopupPage
    {
        public FeaturePageShell()
        {
            InitializeComponent();
        }
    }
}
