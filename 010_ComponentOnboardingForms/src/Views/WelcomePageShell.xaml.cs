/*
 * A popup page from Rg.Plugins.Popup whose constructor only loads its XAML-defined content.
 */
using System.CodeDom.Compiler;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.Onboarding.Forms.Views
{
    public partial class WelcomePageShell : PopupPage
    {
        public WelcomePageShell()
        {
            InitializeComponent();
        }
    }
}
