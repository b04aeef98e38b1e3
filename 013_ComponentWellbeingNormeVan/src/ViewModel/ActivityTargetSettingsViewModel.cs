using System;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    /// <summary>
    /// Target settings for physical and hearing activity, where the target and progress are durations.
    /// </summary>
    public class ActivityTargetSettingsViewModel : TargetSettingsViewModel<TimeSpan>
    {
        public ActivityTargetSettingsViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IConfigurationService configurationService, IColorRepository colorRepository, IPopupNavigationService popupNavigationService, ActivityTargetSettingsPopupViewModel targetSettingsPopupViewModel) : base(uiThreadService,
            localizationService, configurationService, colorRepository, popupNavigationService, targetSettingsPopupViewModel)
        {
            _localizationService = localizationService;
        }

        /// <summary>
        /// Config keys and colors have to be set before base.Initialize reads the configuration
        /// with those keys.
        /// </summary>
        public override async Task Initialize(NormeVanCategory category)
        {
            if (category == NormeVanCategory.PhysicalActivity)
            {
                TargetSettingsConfigurationKey = ConfigurationKeys.PhysicalActivityTargetSettings;
                TargetSettingsEnabledConfigurationKey = ConfigurationKeys.PhysicalActivityTargetSettingsEnabled;
                TargetActivityLabel = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelPhysicalActivity");
                TargetSettingsColor = await ColorRepository.Retrieve(ColorKeys.PhysicalActivityColor);
            }
            else if (category == NormeVanCategory.HearingActivity)
            {
                TargetSettingsConfigurationKey = ConfigurationKeys.HearingActivityTargetSettings;
                TargetSettingsEnabledConfigurationKey = ConfigurationKeys.HearingActivityTargetSettingsEnabled;
                TargetActivityLabel = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelHearingActivity");
                TargetSettingsColor = await ColorRepository.Retrieve(ColorKeys.HearingActivityColor);
            }

            await base.Initialize(category);
        }

        protected override string UpdateCurrentProgress(double overallActivity)
        {
            CurrentProgress = TimeSpan.FromMilliseconds(overallActivity);
            return CurrentProgress.ToString(@"hh\:mm");
        }

        protected override double CalculatePercentage()
        {
            // With a zero target the result is Infinity (or NaN at zero progress).
            return CurrentProgress.TotalMilliseconds / Target.TotalMilliseconds * 100;
        }

        protected override string GetTargetLabel()
        {
            return Target.ToString(@"hh\:mm");
        }
    }
}
