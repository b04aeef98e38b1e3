/*
 * Backs a daily target card with a progress ring. It loads the target and its enabled flag from
 * configuration under keys that subclasses must set before calling Initialize. It works out
 * today's progress from WellbeingData for the current category, picks a motivational message from
 * the completion percentage, and rebuilds a circular progress chart on the UI thread. A
 * configuration-change handler reapplies new targets or enabled states to the last data it
 * received. Subclasses supply the progress formatting, the percentage and the target label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Color = System.Drawing.Color;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Charts;
using Component.Wellbeing.NormeVan.Extensions;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract partial class TargetSettingsViewModel<T> : ViewModelBase
    {
        private Color _targetSettingsColor;
        private bool _targetSettingsEnabled;

        /// <summary>
        /// This colour fills the progress ring entry, so it must be set before the first chart is
        /// built.
        /// </summary>
        public Color TargetSettingsColor
        {
            get => _targetSettingsColor;
            set => SetValue(ref _targetSettingsColor, value, nameof(TargetSettingsColor));
        }

        /// <summary>
        /// The enabled flag chooses between the "edit target" and "set target" label texts.
        /// </summary>
        public bool TargetSettingsEnabled
        {
            get => _targetSettingsEnabled;
            set => SetValue(ref _targetSettingsEnabled, value, nameof(TargetSettingsEnabled));
        }

        public string TargetMotivationalMessage
        {
            get => _targetMotivationalMessage;
            set => SetValue(ref _targetMotivationalMessage, value, nameof(TargetMotivationalMessage));
        }

        public string CurrentProgressLabel
        {
            get => _currentProgressLabel;
            set => SetValue(ref _currentProgressLabel, value, nameof(CurrentProgressLabel));
        }

        public string TargetActivityLabel
        {
            get => _targetActivityLabel;
            set => SetValue(ref _targetActivityLabel, value, nameof(TargetActivityLabel));
        }

        public string TargetLabel
        {
            get => _targetLabel;
            set => SetValue(ref _targetLabel, value, nameof(TargetLabel));
        }

        public string EditTargetLabel
        {
            get => _editTargetLabel;
            set => SetValue(ref _editTargetLabel, value, nameof(EditTargetLabel));
        }

        public NormeVanCategory NormeVanCategory
        {
            get => _normeVanCategory;
            set => SetValue(ref _normeVanCategory, value, nameof(NormeVanCategory));
        }

        public ICommand EditTargetSettingsCommand
        {
            get => _editTargetSettingsCommand;
            set => SetValue(ref _editTargetSettingsCommand, value, nameof(EditTargetSettingsCommand));
        }

        public Chart ProgressChart
        {
            get => _progressChart;
            set => SetValue(ref _progressChart, value, nameof(ProgressChart));
        }

        /// <summary>
        /// The constructor only stores the services; the view model subscribes to configuration
        /// changes in Initialize.
        /// </summary>
        protected TargetSettingsViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IConfigurationService configurationService, IColorRepository colorRepository, IPopupNavigationService popupNavigationService,
            TargetSettingsPopupViewModel<T> targetSettingsPopupViewModel) : base(uiThreadService)
        {
            _localizationService = localizationService;
            _configurationService = configurationService;
            ColorRepository = colorRepository;
            _popupNavigationService = popupNavigationService;
            _targetSettingsPopupViewModel = targetSettingsPopupViewModel;
        }

        public virtual async Task Initialize(NormeVanCategory category)
        {
            // The category must be set before the Update at the end of this method, because
            // progress calculation branches on it and throws for any other category.
            NormeVanCategory = category;
            // Removed first, so calling Initialize again keeps a single handler.
            _configurationService.ConfigurationChanged -= OnConfigurationChanged;
            _configurationService.ConfigurationChanged += OnConfigurationChanged;
            
            _controlBackgroundColor = await ColorRepository.Retrieve(ColorKeys.ControlBackgroundColor);
            // Both reads rely on the keys a subclass assigned before calling this base method.
            TargetSettingsEnabled = await _configurationService.GetConfiguration<bool>(TargetSettingsEnabledConfigurationKey);
            Target = await _configurationService.GetConfiguration<T>(TargetSettingsConfigurationKey);

            TargetLabel = GetTargetLabel();
            EditTargetLabel = TargetSettingsEnabled ? _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_EditTargetLabel") : _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_SetTargetLabel");
            // The command is rebuilt on every Initialize. Each time it runs, it initializes the
            // popup with the current category before showing the popup.
            EditTargetSettingsCommand = new AsyncCommand(async (param) =>
            {
                await _targetSettingsPopupViewModel.Initialize(NormeVanCategory);
                await _popupNavigationService.ShowPopupAsync("/wellbeing.normevan/targetsettings", _targetSettingsPopupViewModel, true);
            });
            // An empty data set produces the first progress label, message and chart before any
            // real data has been passed in.
            Update(new WellbeingData(new List<ActualActivity>(), new List<HistoricActivity>()));
        }

        /// <summary>
        /// The target change and the enabled change are checked separately, so one event can carry
        /// both. Only the enabled-state update is sent to the UI thread here; the target path
        /// relies on Update, which sends only the chart rebuild to the UI thread.
        /// </summary>
        private void OnConfigurationChanged(object sender, ConfigurationChangedEventArgs e)
        {
            if (e.TryGetValue(TargetSettingsConfigurationKey, out T changedTarget))
            {
                Target = changedTarget;
                TargetLabel = GetTargetLabel();

                // The stored data is reused so the progress text, message and ring reflect the new
                // target without new data.
                Update(_wellbeingData);
            }
            if (e.TryGetValue(TargetSettingsEnabledConfigurationKey, out bool targetSettingsState))
            {
                UiThreadService.ExecuteOnUiThread(() =>
                {
                    TargetSettingsEnabled = targetSettingsState;
                    EditTargetLabel = targetSettingsState ? _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_EditTargetLabel") : _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_SetTargetLabel");
                });
            }
        }

        /// <summary>
        /// The data is kept for later configuration changes. The labels are set on the calling
        /// thread, while the chart is rebuilt through the UI thread service.
        /// </summary>
        public void Update(WellbeingData wellbeingData)
        {
            _wellbeingData = wellbeingData;
            CurrentProgressLabel = CalculateCurrentProgress();
            TargetMotivationalMessage = CalculateMotivationalMessage();
            UiThreadService.ExecuteOnUiThread(UpdateProgressBar);
        }

        /// <summary>
        /// Thresholds: below 50 gives message 1, or message 4 for hearing activity; from 50 to
        /// below 99 gives message 2; 99 and above gives message 3. So 98.5 gives message 2 and 99
        /// gives message 3.
        /// </summary>
        private string CalculateMotivationalMessage()
        {
            var percentage = CalculatePercentage();

            if (percentage < 50)
            {
                if (NormeVanCategory == NormeVanCategory.HearingActivity)
                {
                    return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage4");
                }

                return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage1");
            }

            if (percentage < 99)
            {
                return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage2");
            }

            return _localizationService.GetLocalizedString("WellbeingNormeVan_TargetSettings_MotivationalMessage3");
        }

        private string CalculateCurrentProgress()
        {
            double overallActivity;

            // Physical activity is moderate (Resting) plus fast (Activity) movement time in milliseconds,
            // hearing activity is the worn time (Intensity), and the step counter uses the step count; any other category throws.
            if (_normeVanCategory == NormeVanCategory.PhysicalActivity)
            {
                var walkingData = _wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Resting);
                var runningData = _wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Activity);
                overallActivity = walkingData.Duration.TotalMilliseconds + runningData.Duration.TotalMilliseconds;
            }
            else if (_normeVanCategory == NormeVanCategory.HearingActivity)
            {
                var standingData = _wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Intensity);
                overallActivity = standingData.Duration.TotalMilliseconds;
            }
            else if(_normeVanCategory == NormeVanCategory.StepCounter)
            {
                var stepData = _wellbeingData.ForActualPeriod(ActualPeriod.Today, Activity.Steps);
                overallActivity = stepData.StepCount;
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }

            // The subclass converts the raw total into its own progress value and returns the
            // display text.
            return UpdateCurrentProgress(overallActivity);
        }

        private void UpdateProgressBar()
        {
            var percentage = CalculatePercentage();
            // The value is capped at 100, so 130 percent of the target draws a full ring rather
            // than overfilling it.
            percentage = percentage <= 100 ? percentage : 100;

            // A new chart instance is assigned each time, so the property setter raises a change
            // for the bound view.
            ProgressChart = new CircularProgressBar
            {
                Entries = new List<Entry>
                {
                    new Entry((float)percentage)
                    {
                        ValueLabel = "value",
                        Color = TargetSettingsColor.ToSKColor()
                    }
                },

                StartAngle = 90,
                IsAnimated = true,
                LineSize = 15f,
                BackgroundColor = _controlBackgroundColor.ToSKColor()
            };
        }
    }
}
