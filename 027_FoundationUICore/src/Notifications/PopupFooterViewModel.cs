/*
 * Pairs two footer button view models as one footer, each stored through the base class SetValue.
 * Either slot may be null, since nothing here requires both to be set.
 */
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.Notifications
{
    public class PopupFooterViewModel : PropertyChangedHandlerBase
    {
        private PopupFooterButtonViewModel _popupFooterButtonViewModel1;
        private PopupFooterButtonViewModel _popupFooterButtonViewModel2;

        public PopupFooterButtonViewModel PopupFooterButtonViewModel1 {
            get => _popupFooterButtonViewModel1;
            set => SetValue(ref _popupFooterButtonViewModel1, value);
        }

        public PopupFooterButtonViewModel PopupFooterButtonViewModel2 {
            get => _popupFooterButtonViewModel2;
            set => SetValue(ref _popupFooterButtonViewModel2, value);
        }
    }
}
