/*
 * Bound by the dialog popup; ErrorDialogService fills all three before opening it.
 */
using System.Windows.Input;

namespace Component.PairingIdSync.ViewModel
{
    public class DialogAndPopUpPageViewModel
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ICommand ConfirmCommand { get; set; }
    }
}
