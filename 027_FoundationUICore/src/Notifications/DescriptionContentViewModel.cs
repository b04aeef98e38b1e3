/*
 * Holds one description string, which is assigned through the base class SetValue rather than
 * written directly.
 */
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.Notifications
{
    public class DescriptionContentViewModel : PropertyChangedHandlerBase
    {
        private string _description;
        
        public string Description {
            get => _description;
            set => SetValue(ref _description, value);
        }
    }
}
