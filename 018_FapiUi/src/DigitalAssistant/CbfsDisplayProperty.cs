using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    /// <summary>
    /// One row of the CBFS table: "Property__Band" and its offset as text (empty when unset).
    /// </summary>
    public class CbfsDisplayProperty : PropertyChangedHandlerBase
    {
        private string _frequencyBandName;
        private string _frequencyValue;

        public string FrequencyBandName
        {
            get => _frequencyBandName;
            set => SetValue(ref _frequencyBandName, value);
        }

        public string FrequencyValue
        {
            get => _frequencyValue;
            set => SetValue(ref _frequencyValue, value);
        }
    }
}
