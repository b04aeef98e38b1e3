/*
 * Shows a compiled XAML page, built on the introduction page base, whose bindings read from a
 * caller-supplied view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Component.ADB2CAuthorization.ViewModel;

namespace Component.ADB2CAuthorization.Forms.View.NorriVio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoInternetPage : BaseIntroductionPage
    {
        public NoInternetPage(NoInternetViewModel noInternetViewModel)
        {
            // Assigned before the XAML loads, so bindings created there already find this context.
            BindingContext = noInternetViewModel;
            InitializeComponent();
        }
    }
}
