/*
 * Backs the popup for setting a target time for physical or hearing activity. Initialize loads the
 * enabled flag and target for the chosen category from configuration, fills the texts and the
 * option list, and preselects the stored target as an "hh:mm" string. Save writes the flag and the
 * parsed selected string back under that category's keys and tracks only what differs from the
 * values loaded in Initialize. Cancel restores the selection instead. Both commands close the
 * popup afterwards. The commands exist only once Initialize has run, and each call rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.Helper;
using ConfigurationKeys = Component.Wellbeing.NormeVan.Helper.ConfigurationKeys;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class TargetSettingsPopupViewModel : ViewModelBase
    {
        private readonly IConfigurationService _configurationService;
        private readonly ILocalizationService _localizationService;
        private readonly IDataTrackingService _dataTrackingService;
        private readonly IPopupNavigationService _popupNavigationService;

        private bool _targetSettingsEnabled;
        private TimeSpan _targetValue;
        private string _selectedItem;
        private string _headerText;
        private string _recommendationText;
        /// <summary>
        /// Holds the enabled flag as loaded in Initialize; Save compares against it to decide
        /// whether a state-change event is tracked.
        /// </summary>
        private bool _initialTargetSettingState;
        private string _targetValueLabel;

        public ICommand CancelCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public TimeSpan TargetValue
        {
            get => _targetValue;
            set => SetValue(ref _targetValue, value);
        }

        public string TargetValueLabel
        {
            get => _targetValueLabel;
            set => SetValue(ref _targetValueLabel, value);
        }

        public bool TargetSettingsEnabled
        {
            get => _targetSettingsEnabled;
            set => SetValue(ref _targetSettingsEnabled, value);
        }
        public IList<string> TargetList { get; set; }

        /// <summary>
        /// Null is ignored, so clearing the selection keeps the last item. A non-null value also
        /// becomes the displayed label.
        /// </summary>
        public string SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (value != null)
                {
                    SetValue(ref _selectedItem, value);
                    TargetValueLabel = value;
                }
            }
        }
        public string HeaderText 
        {
            get => _headerText;
            set => SetValue(ref _headerText, value);
        }

        public string RecommendationText
        {
            get => _recommendationText;
            set => SetValue(ref _recommendationText, value);
        }

        public NormeVanCategory NormeVanCategory { get; set; }

        public TargetSettingsPopupViewModel(
            IUiThreadService uiThreadService,
            IPopupNavigationService popupNavigationService,
            IConfigurationService configurationService,
            ILocalizationService localizationService,
            IDataTrackingService dataTrackingService) 
            : base(uiThreadService)
        {
            _popupNavigationService = popupNavigationService;
            _configurationService = configurationService;
            _localizationService = localizationService;
            _dataTrackingService = dataTrackingService;
        }

        /// <summary>
        /// TargetList is cleared first so a repeated call never keeps the previous category's list.
        /// For a category other than physical or hearing activity nothing is loaded and TargetList
        /// stays null.
        /// </summary>
        public void Initialize(NormeVanCategory category)
        {
            base.Initialize();

            TargetList = null;
            NormeVanCategory = category;
            if (NormeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                TargetSettingsEnabled = _configurationService.GetConfiguration<bool>(ConfigurationKeys.PhysicalActivityTargetSettingsEnabled).Result;
                _initialTargetSettingState = TargetSettingsEnabled;
                TargetValue = _configurationService.GetConfiguration<TimeSpan>(ConfigurationKeys.PhysicalActivityTargetSettings).Result;
                // hh is the hours component, so a stored target of 1 h 30 min is shown as "01:30".
                TargetValueLabel = TargetValue.ToString("hh\\:mm");
                HeaderText = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelPhysicalActivity");
                RecommendationText = _localizationService
                    .GetLocalizedString("WellbeingNormeVan_TargetSettings_PhysicalActivityTargetRecommendation");

                TargetList = new PhysicalActivityTargetSettingsTimeIntervals();
            }
            else if (NormeVanCategory == NormeVanCategory.HearingActivity)
            {
                TargetSettingsEnabled = _configurationService.GetConfiguration<bool>(ConfigurationKeys.HearingActivityTargetSettingsEnabled).Result;
                _initialTargetSettingState = TargetSettingsEnabled;
                TargetValue = _configurationService.GetConfiguration<TimeSpan>(ConfigurationKeys.HearingActivityTargetSettings).Result;
                TargetValueLabel = TargetValue.ToString("hh\\:mm");
                HeaderText = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelHearingActivity");
                RecommendationText = _localizationService
                    .GetLocalizedString("WellbeingNormeVan_TargetSettings_HearingActivityTargetRecommendation");

                TargetList = new HearingActivityTargetSettingsTimeIntervals();
            }

            // Commands are created only here, so CancelCommand and SaveCommand are null until
            // Initialize has run.
            InitializeCommands();

            // Set last so the preselection and the label match the loaded target.
            SelectedItem = TargetValue.ToString("hh\\:mm");
        }

        private void InitializeCommands()
        {
            // Puts the selection and label back to the loaded target; configuration is not
            // touched.
            CancelCommand = new Command(async () =>
            {
                SelectedItem = TargetValue.ToString("hh\\:mm");
                await _popupNavigationService.RemovePopupAsync();
            });

            // Writes the values first, then closes the popup.
            SaveCommand = new Command(async () =>
            {
                Save();
                await _popupNavigationService.RemovePopupAsync();
            });
        }

        /// <summary>
        /// Stores the flag as currently toggled and the selection parsed with TimeSpan.Parse, so
        /// "01:30" becomes 1 h 30 min. For any other category nothing is written, though the Save
        /// command still closes the popup.
        /// </summary>
        private void Save()
        {
            if (NormeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                _configurationService.SetConfiguration(ConfigurationKeys.PhysicalActivityTargetSettingsEnabled, TargetSettingsEnabled);
                _configurationService.SetConfiguration(ConfigurationKeys.PhysicalActivityTargetSettings, TimeSpan.Parse(SelectedItem));
                TrackDataForPhysicalActivity();
            }
            else if (NormeVanCategory == NormeVanCategory.HearingActivity)
            {
                _configurationService.SetConfiguration(ConfigurationKeys.HearingActivityTargetSettingsEnabled, TargetSettingsEnabled);
                _configurationService.SetConfiguration(ConfigurationKeys.HearingActivityTargetSettings, TimeSpan.Parse(SelectedItem));
                TrackDataForHearingActivity();
            }
        }

        /// <summary>
        /// _targetValue still holds the value loaded in Initialize, so a change event is tracked
        /// only when the saved selection differs from it: loaded 01:00 and saved "01:30" tracks
        /// 01:30. A flag change is tracked separately, as text such as "State changed from False to
        /// True".
        /// </summary>
        private void TrackDataForHearingActivity()
        {
            var settingsArePresent = TimeSpan.Parse(SelectedItem);

            if (_targetValue != settingsArePresent)
            {
                TrackData("HearingActivityTargetSettingsChanged", settingsArePresent);
            }

            if (_initialTargetSettingState != TargetSettingsEnabled)
            {
                TrackData("HearingActivityTargetSettingsStateChanged", $"State changed from {_initialTargetSettingState} to {TargetSettingsEnabled}");
            }
        }

        /// <summary>
        /// Makes the same checks as the hearing variant, under the physical activity event names.
        /// </summary>
        private void TrackDataForPhysicalActivity()
        {
            var settingsArePresent = TimeSpan.Parse(SelectedItem);

            if (_targetValue != settingsArePresent)
            {
                TrackData("PhysicalActivityTargetSettingsChanged", settingsArePresent);
            }

            if (_initialTargetSettingState != TargetSettingsEnabled)
            {
                TrackData("PhysicalActivityTargetSettingsStateChanged", $"State changed from {_initialTargetSettingState} to {TargetSettingsEnabled}");
            }
        }

        /// <summary>
        /// Every event is sent under the WellbeingNormeVan name with a single key and value.
        /// </summary>
        private void TrackData(string eventType, object moreInfo)
        {
            _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
                    .Add(eventType, moreInfo));
        }

    }
}
