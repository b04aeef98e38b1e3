/*
 * Holds the text, text colour, background colour and command of one footer button. Each setter
 * passes its backing field by reference to the base class SetValue.
 */
using System.Windows.Input;
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.Notifications
{
    public class PopupFooterButtonViewModel : PropertyChangedHandlerBase
    {
        private string _text;
        private string _textColor;
        private string _backgroundColor;
        private ICommand _command;
        
        public string Text {
            get => _text;
            set => SetValue(ref _text, value);
        }

        /// <summary>
        /// Colours are kept as plain strings, and nothing here checks or converts them.
        /// </summary>
        public string TextColor {
            get => _textColor;
            set => SetValue(ref _textColor, value);
        }
        
        public string BackgroundColor {
            get => _backgroundColor;
            set => SetValue(ref _backgroundColor, value);
        }

        public ICommand Command {
            get => _command;
            set => SetValue(ref _command, value);
        }
    }
}
