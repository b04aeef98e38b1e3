using System.Windows.Input;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Microcharts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract partial class TargetSettingsViewModel<T>
    {
        protected ILocalizationService _localizationService;
        private readonly IConfigurationService _configurationService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly TargetSettingsPopupViewModel<T> _targetSettingsPopupViewModel;

        private Color _controlBackgroundColor;
        private WellbeingData _wellbeingData;
        private string _targetMotivationalMessage;
        private string _currentProgressLabel;
        private string _targetActivityLabel;
        private string _targetLabel;
        private string _editTargetLabel;
        private NormeVanCategory _normeVanCategory;
        private ICommand _editTargetSettingsCommand;
        private Chart _progressChart;

        protected IColorRepository ColorRepository { get; set; }

        protected ConfigurationKey<T> TargetSettingsConfigurationKey { get; set; }

        protected ConfigurationKey<bool> TargetSettingsEnabledConfigurationKey { get; set; }

        protected T Target { get; set; }

        protected T CurrentProgress { get; set; }

        /// <summary>
        /// Takes today's progress (milliseconds or steps), keeps it in CurrentProgress and returns its text.
        /// </summary>
        protected abstract string UpdateCurrentProgress(double overallActivity);

        protected abstract double CalculatePercentage();

        protected abstract string GetTargetLabel();
    }
}
