using System.CodeDom.Compiler;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views
{
    [XamlFilePath("Views/WelcomePageShell.xaml")]
    public class WelcomePageShell : PopupPage
    {
        public WelcomePageShell()
        {
            InitializeComponent();
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(WelcomePageShell));
        }
    }
}
