using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DataLogging
{
    /// <summary>
    /// One table row: a value name and its value per ear.
    /// </summary>
    public class DisplayProperty : PropertyChangedHandlerBase
    {
        private string _propertyName;
        private string _valueLeft;
        private string _valueRight;

        public string PropertyName
        {
            get => _propertyName;
            set => SetValue(ref _propertyName, value);
        }

        public string ValueLeft
        {
            get => _valueLeft;
            set => SetValue(ref _valueLeft, value);
        }

        public string ValueRight
        {
            get => _valueRight;
            set => SetValue(ref _valueRight, value);
        }
    }
}
