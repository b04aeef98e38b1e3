using System.Collections.Generic;
using Component.Contracts;
using Component.Wellbeing.Contracts.Models;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity
{
    public partial class PhysicalActivityHistoryContentViewModel
    {
        private static readonly Dictionary<HistoricPeriod, int> DefaultMaxValuesPerHistoricPeriod;

        private int _maxHour;
        private string _fastMovementDuration;
        private string _moderateMovementDuration;
        private string _overallDurationLabel;
        private readonly IDeviceInformationService _deviceInformationService;
        private Color _physicalActivityColor;
        private Color _alternatePhysicalActivityColor;
    }
}
