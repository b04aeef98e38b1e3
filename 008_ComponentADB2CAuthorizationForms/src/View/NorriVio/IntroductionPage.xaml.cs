/*
 * Shows a compiled XAML introduction page whose bindings read from a view model that the caller
 * passes in.
 */
using Component.ADB2CAuthorization.ViewModel.NorriVio;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.ADB2CAuthorization.Forms.View.NorriVio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IntroductionPage : BaseIntroductionPage
    {
        public IntroductionPage(IntroductionViewModel introductionViewModel)
        {
            // Assigned before InitializeComponent so the XAML bindings already have their source
            // when they are created.
            BindingContext = introductionViewModel;

            InitializeComponent();
        }
    }
}
