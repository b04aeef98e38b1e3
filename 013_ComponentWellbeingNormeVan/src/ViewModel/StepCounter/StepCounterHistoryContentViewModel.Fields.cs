using Component.Contracts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel.StepCounter
{
    public partial class StepCounterHistoryContentViewModel
    {
        private int _maxSteps;
        private string _totalStepCount;
        private readonly IDeviceInformationService _deviceInformationService;
        private Color _stepCounterColor;
    }
}
