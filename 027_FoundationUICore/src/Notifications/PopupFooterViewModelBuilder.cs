/*
 * Assembles a footer view model from up to two button view models, which are set through chained
 * With methods that return the same builder.
 */
namespace FoundationUI.Core.Notifications
{
    public class PopupFooterViewModelBuilder
    {
        private PopupFooterButtonViewModel _popupFooterButtonViewModel1;
        private PopupFooterButtonViewModel _popupFooterButtonViewModel2;

        /// <summary>
        /// Build passes the stored button references on unchanged, so footers built from one
        /// builder share the same button objects. An unset slot stays null.
        /// </summary>
        public PopupFooterViewModel Build()
        {
            return
                new PopupFooterViewModel()
                    {
                        PopupFooterButtonViewModel1 = _popupFooterButtonViewModel1,
                        PopupFooterButtonViewModel2 = _popupFooterButtonViewModel2
                    };
        }
        
        public PopupFooterViewModelBuilder WithPopupFooterButtonViewModel1(PopupFooterButtonViewModel popupFooterButtonViewModel) {
            _popupFooterButtonViewModel1 = popupFooterButtonViewModel;
            return this;
        }

        public PopupFooterViewModelBuilder WithPopupFooterButtonViewModel2(PopupFooterButtonViewModel popupFooterButtonViewModel) {
            _popupFooterButtonViewModel2 = popupFooterButtonViewModel;
            return this;
        }
    }
}
