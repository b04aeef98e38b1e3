/*
 * Declares the typed configuration keys for the wellbeing feature, all scoped under the service
 * name "WellbeingData" through one private factory. Each key carries its default: boolean flags
 * for mock data, the info banners and the target features; TimeSpan targets of 30 minutes for
 * physical activity and 9 hours for hearing activity; and an int step target of 5000. The activity
 * target popup reads and writes the physical and hearing flag and target pairs.
 */
using System;
using Component.Contracts.Models;

namespace Component.Wellbeing.NormeVan
{
    public static class ConfigurationKeys
    {
        public const string ServiceName = "WellbeingData";

        /// <summary>
        /// The stored names of the mock-data key and the four banner keys are fixed string
        /// literals, so renaming these fields leaves their keys unchanged. The keys below use
        /// nameof, so renaming one of those fields renames its key.
        /// </summary>
        public static readonly ConfigurationKey<bool> UseMockWellbeingData = CreateConfigurationKey("UseWellbeingMockData", false);

        public static readonly ConfigurationKey<bool> ShowPhysicalActivityBanner = CreateConfigurationKey("SHOW_PHYSICAL_ACTIVITY_BENEFIT_INFO_BANNER", true);

        public static readonly ConfigurationKey<bool> ShowSocialActivityBanner = CreateConfigurationKey("SHOW_SOCIAL_ACTIVITY_BENEFIT_INFO_BANNER", true);

        public static readonly ConfigurationKey<bool> ShowHearingActivityBanner = CreateConfigurationKey("SHOW_HEARING_ACTIVITY_BENEFIT_INFO_BANNER", true);

        public static readonly ConfigurationKey<bool> ShowStepCounterBanner = CreateConfigurationKey("SHOW_STEP_COUNTER_INFO_BANNER", true);

        public static readonly ConfigurationKey<TimeSpan> PhysicalActivityTargetSettings = CreateConfigurationKey(nameof(PhysicalActivityTargetSettings), TimeSpan.FromMinutes(30));

        public static readonly ConfigurationKey<bool> PhysicalActivityTargetSettingsEnabled = CreateConfigurationKey(nameof(PhysicalActivityTargetSettingsEnabled), true);

        public static readonly ConfigurationKey<TimeSpan> HearingActivityTargetSettings = CreateConfigurationKey(nameof(HearingActivityTargetSettings), TimeSpan.FromHours(9));

        public static readonly ConfigurationKey<bool> HearingActivityTargetSettingsEnabled = CreateConfigurationKey(nameof(HearingActivityTargetSettingsEnabled), true);

        public static ConfigurationKey<int> StepCounterTargetSettings = CreateConfigurationKey(nameof(StepCounterTargetSettings), 5000);

        public static readonly ConfigurationKey<bool> StepCounterTargetSettingsEnabled = CreateConfigurationKey(nameof(StepCounterTargetSettingsEnabled), true);

        public static readonly ConfigurationKey<bool> StepCounterFeatureEnabled = CreateConfigurationKey(nameof(StepCounterFeatureEnabled), false);

        /// <summary>
        /// ServiceName is a const, so its value is already fixed when the static field initializers
        /// above call this method.
        /// </summary>
        private static ConfigurationKey<T> CreateConfigurationKey<T>(string configName, T defaultValue) => new ConfigurationKey<T>(ServiceName, configName, defaultValue);
    }
}
