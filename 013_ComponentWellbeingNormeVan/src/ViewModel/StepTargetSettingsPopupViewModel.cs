/*
 * Integer step-target variant of the target settings popup. It loads the enabled flag and the
 * target from configuration, shows the target with thousands separators in the current UI culture,
 * and on save reads the target back from the chosen list entry. Formatting and parsing both use
 * CultureInfo.CurrentUICulture, so a displayed value parses back to the same number.
 */
using System.Globalization;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class StepTargetSettingsPopupViewModel : TargetSettingsPopupViewModel<int>
    {
        public StepTargetSettingsPopupViewModel(IUiThreadService uiThreadService, IPopupNavigationService popupNavigationService, IConfigurationService configurationService, ILocalizationService localizationService, IDataTrackingService dataTrackingService) : base(uiThreadService, popupNavigationService, configurationService, localizationService, dataTrackingService)
        {
        }

        protected override async Task InitializeData()
        {
            TargetSettingsEnabled = await ConfigurationService.GetConfiguration(ConfigurationKeys.StepCounterTargetSettingsEnabled);
            // Snapshot of the flag as loaded, which TrackData later compares with the current flag
            // to detect a toggle.
            InitialTargetSettingState = TargetSettingsEnabled;
            TargetValue = await ConfigurationService.GetConfiguration(ConfigurationKeys.StepCounterTargetSettings);
            // "N0" gives grouped whole numbers, e.g. 10000 becomes "10,000" under en-US and
            // "10.000" under de-DE.
            TargetValueLabel = TargetValue.ToString("N0", CultureInfo.CurrentUICulture);
            HeaderText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_Steps");
            RecommendationText = LocalizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_StepCounterTargetRecommendation");
            TargetList = new StepCounterTargetSettingsCountIntervals();
            // SelectedItem gets the same formatted text as the label, so the selection starts at
            // the stored target.
            SetSelectedItem();
        }

        protected override void SetSelectedItem()
        {
            SelectedItem = TargetValue.ToString("N0", CultureInfo.CurrentUICulture);
        }

        protected override void Save()
        {
            ConfigurationService.SetConfiguration(ConfigurationKeys.StepCounterTargetSettingsEnabled, TargetSettingsEnabled);
            // The saved target is parsed from the selection, while TargetValue still holds the
            // loaded value, which lets TrackData compare old and new.
            ConfigurationService.SetConfiguration(ConfigurationKeys.StepCounterTargetSettings, ParseSelectedItem());
            TrackData("StepCounterTargetSettingsChanged", "StepCounterTargetSettingsStateChanged");
        }

        protected override int ParseSelectedItem()
        {
            // Only thousands separators are allowed, in the same culture used for display; for
            // example, "12,000" under en-US parses to 12000.
            return int.Parse(SelectedItem, NumberStyles.AllowThousands, CultureInfo.CurrentUICulture);
        }
    }
}
