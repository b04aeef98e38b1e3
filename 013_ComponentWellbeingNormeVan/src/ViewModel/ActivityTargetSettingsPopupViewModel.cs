/*
 * Drives the target-settings popup for the two time-based categories, physical and hearing
 * activity, on top of a generic base typed to TimeSpan. InitializeData loads the enabled flag and
 * target for the current NormeVanCategory and keeps the loaded flag as InitialTargetSettingState.
 * It then fills the header, recommendation text and list of choices, and selects the stored value.
 * The selection is an "hh:mm" string, which Save parses back to a TimeSpan before writing both
 * keys and recording tracking events.
 */
using System;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class ActivityTargetSettingsPopupViewModel : TargetSettingsPopupViewModel<TimeSpan>
    {
        public ActivityTargetSettingsPopupViewModel(IUiThreadService uiThreadService, IPopupNavigationService popupNavigationService, IConfigurationService configurationService, ILocalizationService localizationService, IDataTrackingService dataTrackingService)
            : base(uiThreadService, popupNavigationService, configurationService, localizationService, dataTrackingService)
        {
        }

        protected override async Task InitializeData()
        {
            // NormeVanCategory picks the key pair. Any other value skips both branches, so only
            // SetSelectedItem runs, on whatever TargetValue already holds.
            if (NormeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                TargetSettingsEnabled = await ConfigurationService.GetConfiguration<bool>(ConfigurationKeys.PhysicalActivityTargetSettingsEnabled);
                InitialTargetSettingState = TargetSettingsEnabled;
                TargetValue = await ConfigurationService.GetConfiguration<TimeSpan>(ConfigurationKeys.PhysicalActivityTargetSettings);
                // The backslash escapes the colon in the custom format, so 30 minutes gives
                // "00:30" and 9 hours gives "09:00". hh shows only the Hours component (0 to 23),
                // so whole days are not shown.
                TargetValueLabel = TargetValue.ToString("hh\\:mm");
                HeaderText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelPhysicalActivity");
                RecommendationText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_PhysicalActivityTargetRecommendation");
                TargetList = new PhysicalActivityTargetSettingsTimeIntervals();
            }
            else if (NormeVanCategory == NormeVanCategory.HearingActivity)
            {
                TargetSettingsEnabled = await ConfigurationService.GetConfiguration<bool>(ConfigurationKeys.HearingActivityTargetSettingsEnabled);
                InitialTargetSettingState = TargetSettingsEnabled;
                TargetValue = await ConfigurationService.GetConfiguration<TimeSpan>(ConfigurationKeys.HearingActivityTargetSettings);
                TargetValueLabel = TargetValue.ToString("hh\\:mm");
                HeaderText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelHearingActivity");
                RecommendationText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_HearingActivityTargetRecommendation");
                TargetList = new HearingActivityTargetSettingsTimeIntervals();
            }

            SetSelectedItem();
        }

        protected override void SetSelectedItem()
        {
            // SelectedItem holds the same "hh:mm" text as the label, for example "00:30" for the
            // default physical target.
            SelectedItem = TargetValue.ToString("hh\\:mm");
        }

        protected override TimeSpan ParseSelectedItem()
        {
            // TimeSpan.Parse reads "00:30" as 30 minutes and "09:00" as 9 hours. Text it cannot
            // parse throws FormatException.
            return TimeSpan.Parse(SelectedItem);
        }

        protected override void Save()
        {
            if (NormeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                // Both the flag and the target are written on every save, even if only one
                // changed. The two names passed to TrackData are this category's target-change and
                // state-change events.
                ConfigurationService.SetConfiguration(ConfigurationKeys.PhysicalActivityTargetSettingsEnabled, TargetSettingsEnabled);
                ConfigurationService.SetConfiguration(ConfigurationKeys.PhysicalActivityTargetSettings, ParseSelectedItem());
                TrackData("PhysicalActivityTargetSettingsChanged", "PhysicalActivityTargetSettingsStateChanged");
            }
            else if (NormeVanCategory == NormeVanCategory.HearingActivity)
            {
                ConfigurationService.SetConfiguration(ConfigurationKeys.HearingActivityTargetSettingsEnabled, TargetSettingsEnabled);
                ConfigurationService.SetConfiguration(ConfigurationKeys.HearingActivityTargetSettings, ParseSelectedItem());
                TrackData("HearingActivityTargetSettingsChanged", "HearingActivityTargetSettingsStateChanged");
            }
        }
    }
}
