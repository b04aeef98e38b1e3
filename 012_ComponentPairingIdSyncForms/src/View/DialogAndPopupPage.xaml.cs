using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Component.PairingIdSync.Forms.View
{
    /// <summary>
    /// Error dialog popup; its binding context is the DialogAndPopUpPageViewModel (Title, Message,
    /// ConfirmCommand) handed to the popup service.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogAndPopupPage : PopupPage
    {
        public DialogAndPopupPage()
        {
            InitializeComponent();
        }
    }
}
