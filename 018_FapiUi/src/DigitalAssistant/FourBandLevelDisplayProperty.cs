using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    /// <summary>
    /// One row of the four-band level meter: the band name and its level as text.
    /// </summary>
    public class FourBandLevelDisplayProperty : PropertyChangedHandlerBase
    {
        private string _fourBandLevelMeter;
        private string _fourBandLevelValue;

        public string FourBandLevelMeter
        {
            get => _fourBandLevelMeter;
            set => SetValue(ref _fourBandLevelMeter, value);
        }

        public string FourBandLevelValue
        {
            get => _fourBandLevelValue;
            set => SetValue(ref _fourBandLevelValue, value);
        }
    }
}
