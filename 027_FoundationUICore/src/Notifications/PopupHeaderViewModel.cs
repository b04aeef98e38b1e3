/*
 * Holds a header's image source and title as plain strings, each assigned through the base class
 * SetValue with its backing field.
 */
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.Notifications
{
    public class PopupHeaderViewModel : PropertyChangedHandlerBase
    {
        private string _headerImageSource;
        private string _title;
        
        public string HeaderImageSource {
            get => _headerImageSource;
            set => SetValue(ref _headerImageSource, value);
        }

        public string Title {
            get => _title;
            set => SetValue(ref _title, value);
        }
    }
}
