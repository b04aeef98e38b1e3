/*
 * Specialises the target view model for a whole-number step goal. For the step counter category it
 * sets the configuration keys, label and colour before the base Initialize reads them, and it
 * formats the progress and target as grouped integers.
 */
using System.Globalization;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class StepTargetSettingViewModel : TargetSettingsViewModel<int>
    {
        public StepTargetSettingViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IConfigurationService configurationService, IColorRepository colorRepository, IPopupNavigationService popupNavigationService, StepTargetSettingsPopupViewModel targetSettingsPopupViewModel) : base(uiThreadService,
            localizationService, configurationService, colorRepository, popupNavigationService, targetSettingsPopupViewModel)
        {
            _localizationService = localizationService;
        }

        public override async Task Initialize(NormeVanCategory category)
        {
            if (category == NormeVanCategory.StepCounter)
            {
                await InitializeForStepCounter();
            }

            // The base call must come after the step setup, because it loads the flag and target
            // through the keys set there.
            await base.Initialize(category);
        }

        private async Task InitializeForStepCounter()
        {
            TargetSettingsConfigurationKey = ConfigurationKeys.StepCounterTargetSettings;
            TargetSettingsEnabledConfigurationKey = ConfigurationKeys.StepCounterTargetSettingsEnabled;
            TargetActivityLabel = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_Steps");
            TargetSettingsColor = await ColorRepository.Retrieve(ColorKeys.StepCounterColor);
        }

        protected override string UpdateCurrentProgress(double overallActivity)
        {
            // The fractional part is dropped, so 1234.7 steps is stored as 1234 and shown as
            // "1,234" under an English culture.
            CurrentProgress = (int) overallActivity;
            return CurrentProgress.ToString("N0", CultureInfo.CurrentUICulture);
        }

        protected override double CalculatePercentage()
        {
            // For example, 5000 steps against a target of 10000 gives 50. Because the division is
            // in double, a target of 0 gives infinity, or NaN when progress is also 0, instead of
            // throwing.
            return (double) CurrentProgress / (double) Target * 100;
        }

        protected override string GetTargetLabel()
        {
            return Target.ToString("N0", CultureInfo.CurrentUICulture);
        }
    }
}
