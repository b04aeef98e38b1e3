using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    /// <summary>
    /// The error popup (ErrorPopupViewModel, given by the popup service as binding context).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPopupPage : PopupPage
    {
        public ErrorPopupPage()
        {
            InitializeComponent();
        }
    }
}
