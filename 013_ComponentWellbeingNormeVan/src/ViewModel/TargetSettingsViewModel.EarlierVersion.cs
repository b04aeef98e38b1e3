/*
 * Backs the dashboard's target card for either physical or hearing activity. It compares today's
 * accumulated duration with a configured daily target and derives a progress label, a motivational
 * message and a capped circular progress chart. Initialize must run before Update: it selects the
 * category and the configuration keys for the target and its enabled flag, and reads both values
 * synchronously. Update recomputes the current progress first, because the message and the chart
 * both read the duration it stores. A configuration-change handler keeps the target, its label and
 * the enabled state in step with later changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.Contracts.Models;
using Microcharts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.Charts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    // ViewModel for the target-settings card on the dashboard. Shows current per-day progress and target.
    public class TargetSettingsViewModel : ViewModelBase
    {
        private readonly IConfigurationService _configurationService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly TargetSettingsPopupViewModel _targetSettingsPopupViewModel;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Set only by CalculateCurrentProgress and read by the message and chart calculations.
        /// </summary>
        private TimeSpan _currentProgress;
        private string _currentProgressLabel;
        private string _editTargetLabel;
        private ICommand _editTargetSettingsCommand;
        private TimeSpan _target;
        private string _targetActivityLabel;
        private string _targetLabel;
        private string _targetMotivationalMessage;
        private Chart _progressChart;
        /// <summary>
        /// The last data passed to Update, reused when the target changes so progress can be
        /// recomputed without new data.
        /// </summary>
        private WellbeingData _wellbeingData;
        /// <summary>
        /// Both keys stay unset until Initialize picks a category, and the change handler matches
        /// incoming changes against them.
        /// </summary>
        private ConfigurationKey<TimeSpan> _targetSettingsConfigurationKey;
        private ConfigurationKey<bool> _targetSettingsEnabledConfigurationKey;
        private NormeVanCategory _normeVanCategory;
        public bool TargetSettingsEnabled
        {
            get => _targetSettingsEnabled;
            set => SetValue(ref _targetSettingsEnabled, value);
        }

        public string TargetMotivationalMessage
        {
            get => _targetMotivationalMessage;
            set => SetValue(ref _targetMotivationalMessage, value);
        }

        public string CurrentProgressLabel
        {
            get => _currentProgressLabel;
            set => SetValue(ref _currentProgressLabel, value);
        }

        public string TargetActivityLabel
        {
            get => _targetActivityLabel;
            set => SetValue(ref _targetActivityLabel, value);
        }

        public string TargetLabel
        {
            get => _targetLabel;
            set => SetValue(ref _targetLabel, value);
        }

        public string EditTargetLabel
        {
            get => _editTargetLabel;
            set => SetValue(ref _editTargetLabel, value);
        }

        public NormeVanCategory NormeVanCategory
        {
            get => _normeVanCategory;
            set => SetValue(ref _normeVanCategory, value);
        }
        public ICommand EditTargetSettingsCommand
        {
            get => _editTargetSettingsCommand;
            set => SetValue(ref _editTargetSettingsCommand, value);
        }
        public Chart ProgressChart
        {
            get => _progressChart;
            set => SetValue(ref _progressChart, value);
        }
        private bool _targetSettingsEnabled;

        public TargetSettingsViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IConfigurationService configurationService,
            IBrandingService brandingService,
            IPopupNavigationService popupNavigationService, TargetSettingsPopupViewModel targetSettingsPopupViewModel)
            : base(uiThreadService)
        {
            _localizationService = localizationService;
            _configurationService = configurationService;
            _brandColors = brandingService.GetBrandColors();
            _popupNavigationService = popupNavigationService;
            _targetSettingsPopupViewModel = targetSettingsPopupViewModel;
        }

        public void Initialize(NormeVanCategory category)
        {
            NormeVanCategory = category;

            // The two checks are independent. Any other category sets no keys and no activity
            // label, and the Update at the end of Initialize then throws from
            // CalculateCurrentProgress.
            if (_normeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                InitializeForPhysicalActivity();
            }

            if (_normeVanCategory == NormeVanCategory.HearingActivity)
            {
                InitializeForHearingActivity();
            }

            // The subscription comes after the keys are chosen because the handler looks up
            // changes by those keys.
            _configurationService.ConfigurationChanged += OnConfigurationChanged;

            // Both reads block on the asynchronous configuration call by taking Result.
            TargetSettingsEnabled = _configurationService.GetConfiguration(_targetSettingsEnabledConfigurationKey).Result;

            _target = _configurationService.GetConfiguration(_targetSettingsConfigurationKey).Result;
            // The hh\:mm format shows only the hours component, so 90 minutes becomes "01:30" and
            // a duration of a day or more loses its days.
            TargetLabel = _target.ToString(@"hh\:mm");

            // The button reads as edit when a target is enabled and as set otherwise; the change
            // handler repeats this choice when the flag changes later.
            EditTargetLabel = TargetSettingsEnabled
                ? _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_EditTargetLabel")
                : _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_SetTargetLabel");

            EditTargetSettingsCommand = new Command(async () =>
            {
                // The popup view model is re-initialized for the current category each time,
                // before it is shown.
                await _targetSettingsPopupViewModel.Initialize(NormeVanCategory);
                await _popupNavigationService.ShowPopupAsync("/wellbeing.normevan/targetsettings", _targetSettingsPopupViewModel, true);
            });

            // Seeding with empty data gives the card its labels, message and chart before real
            // data arrives.
            Update(new WellbeingData(new List<ActualActivity>(), new List<HistoricActivity>()));
        }

        private void InitializeForPhysicalActivity()
        {
            _targetSettingsConfigurationKey = ConfigurationKeys.PhysicalActivityTargetSettings;
            _targetSettingsEnabledConfigurationKey = ConfigurationKeys.PhysicalActivityTargetSettingsEnabled;

            TargetActivityLabel = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelPhysicalActivity");
        }

        private void InitializeForHearingActivity()
        {
            _targetSettingsConfigurationKey = ConfigurationKeys.HearingActivityTargetSettings;
            _targetSettingsEnabledConfigurationKey = ConfigurationKeys.HearingActivityTargetSettingsEnabled;

            TargetActivityLabel = _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_TargetLabelHearingActivity");
        }

        private void OnConfigurationChanged(object sender, ConfigurationChangedEventArgs e)
        {
            // A target change refreshes the label and reruns Update on the last stored data, so
            // the message and chart follow the new target.
            if (e.TryGetValue(_targetSettingsConfigurationKey, out TimeSpan target))
            {
                _target = target;
                TargetLabel = _target.ToString(@"hh\:mm");

                Update(_wellbeingData);
            }

            if (e.TryGetValue(_targetSettingsEnabledConfigurationKey, out bool targetSettingsState))
            {
                // The enabled flag and its label are set through the UI thread service, and the
                // task it returns is discarded.
                _ = UiThreadService.ExecuteOnUiThread(() =>
                {
                    TargetSettingsEnabled = targetSettingsState;
                    EditTargetLabel = targetSettingsState
                        ? _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_EditTargetLabel")
                        : _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_SetTargetLabel");
                });
            }
        }

        public void Update(WellbeingData wellbeingData)
        {
            _wellbeingData = wellbeingData;

            CurrentProgressLabel = CalculateCurrentProgress();
            TargetMotivationalMessage = CalculateMotivationalMessage();

            // The chart is rebuilt on the UI thread, while the two labels above are set on the
            // calling thread.
            _ = UiThreadService.ExecuteOnUiThread(UpdateProgressBar);
        }

        private string CalculateMotivationalMessage()
        {
            // Gives the percentage of the target reached; 45 minutes against a 60 minute target
            // gives 75. A zero target makes the ratio infinite or NaN, which fails both checks
            // below and yields the top message.
            var targetPercentage = _currentProgress.TotalMilliseconds / _target.TotalMilliseconds * 100;
            
            if (targetPercentage < 50)
            {
                // Below half of the target, the hearing category gets its own message, and every
                // other category shares message 1.
                return NormeVanCategory == NormeVanCategory.HearingActivity? _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage4")
                    :_localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage1"); 
            }
            else if (targetPercentage < 99)
            {
                // Covers 50 percent up to just under 99 percent.
                return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage2");
            }
            else
            {
                // Covers 99 percent or more, including any overshoot.
                return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage3");
            }
        }

        private string CalculateCurrentProgress()
        {
            double currentProgressInMilliseconds;

            // We calculate the time here because the way we read the values from the dataprovider is different in the different categories,
            // and it might get implemented differently with real data.
            if (_normeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                // Physical progress is the sum of today's moderate and fast movement durations; 20
                // and 15 minutes give 35 minutes, shown as "00:35".
                var moderateMovement =  _wellbeingData.ForActualPeriod(ActualPeriod.Daily, Activity.ModerateMovement);
                var fastMovement =  _wellbeingData.ForActualPeriod(ActualPeriod.Daily, Activity.FastMovement);
                currentProgressInMilliseconds = moderateMovement.Duration.TotalMilliseconds + fastMovement.Duration.TotalMilliseconds;
            }
            else if (_normeVanCategory == NormeVanCategory.HearingActivity)
            {
                var hearing =  _wellbeingData.ForActualPeriod(ActualPeriod.Daily, Activity.HearingAmount);
                currentProgressInMilliseconds = hearing.Duration.TotalMilliseconds;
            }
            else
            {
                // Any category other than physical or hearing activity has no progress source and
                // is rejected.
                throw new ArgumentOutOfRangeException();
            }

            // The message and the progress chart read the duration stored here, which is why
            // Update calls this method first.
            _currentProgress = TimeSpan.FromMilliseconds(currentProgressInMilliseconds);
            return _currentProgress.ToString(@"hh\:mm");
        }

        private void UpdateProgressBar()
        {
            double calculatedProjections = _currentProgress.TotalMilliseconds / _target.TotalMilliseconds * 100;
            // The percentage is capped at 100; 90 minutes against a 60 minute target gives 150,
            // drawn as 100. NaN from a zero target fails the comparison and is also drawn as 100.
            calculatedProjections = calculatedProjections <= 100 ? calculatedProjections : 100;

            // A new chart instance is built on every update instead of changing the existing one,
            // and assigning it replaces ProgressChart.
            ProgressChart = new CircularProgressBar
            {
                Entries = new List<Entry>
                {
                    new Entry((float)calculatedProjections)
                    {
                        ValueLabel = "value",
                        Color = _brandColors.TertiaryColor.ToSKColor()
                    }
                },
                StartAngle = 90,
                IsAnimated = true,
                LineSize = 15
            };
        }
    }
}
