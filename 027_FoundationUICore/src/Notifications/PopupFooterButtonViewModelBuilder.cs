/*
 * Collects a footer button's text, colours and command through chained With calls. Each call
 * overwrites its field and returns the same builder, and Build then copies the current values into
 * a new view model.
 */
using System.Windows.Input;

namespace FoundationUI.Core.Notifications
{
    public class PopupFooterButtonViewModelBuilder
    {
        private string _text;
        private string _textColor;
        private string _backgroundColor;
        private ICommand _command;
        

        /// <summary>
        /// Each call makes a fresh instance from the current fields, so one builder can produce
        /// several. Any field never set stays null, and every instance built gets the same command
        /// object.
        /// </summary>
        public PopupFooterButtonViewModel Build()
        {
            return
                new PopupFooterButtonViewModel()
                    {
                        Text = _text,
                        TextColor = _textColor,
                        Command = _command,
                        BackgroundColor = _backgroundColor
                    };
        }
        
        public PopupFooterButtonViewModelBuilder WithText(string text) {
            _text = text;
            return this;
        }

        public PopupFooterButtonViewModelBuilder WithTextColor(string textColor)
        {
            _textColor = textColor;
            return this;
        }

        public PopupFooterButtonViewModelBuilder WithBackgroundColor(string bgColor)
        {
            _backgroundColor = bgColor;
            return this;
        }

        public PopupFooterButtonViewModelBuilder WithCommand(ICommand command)
        {
            _command = command;
            return this;
        }
        
    }
}
