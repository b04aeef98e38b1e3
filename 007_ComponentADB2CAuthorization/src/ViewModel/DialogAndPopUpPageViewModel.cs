/*
 * Plain data holder for a popup's title, message and confirm command, with no change notification.
 */
using System.Windows.Input;

namespace Component.ADB2CAuthorization.ViewModel
{
    public class DialogAndPopUpPageViewModel
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ICommand ConfirmCommand { get; set; }
    }
}
