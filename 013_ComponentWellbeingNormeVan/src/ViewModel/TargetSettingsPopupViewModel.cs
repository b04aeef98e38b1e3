/*
 * Shared base for target-setting popups, generic over the target value type. Initialize clears the
 * list, records the category, lets the subclass load values through InitializeData, and only then
 * creates the commands. The current choice is held as display text in SelectedItem; subclasses
 * format the stored target into it and parse it back. Cancel resets the choice from TargetValue
 * and closes the popup. Save lets the subclass persist and track the change, then closes the
 * popup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract class TargetSettingsPopupViewModel<T> : ViewModelBase
    {
        protected readonly IConfigurationService ConfigurationService;
        protected readonly IDataTrackingService DataTrackingService;
        protected readonly ILocalizationService LocalizationService;
        protected readonly IPopupNavigationService PopupNavigationService;

        private string _headerText;
        /// <summary>
        /// Set by subclasses when data is loaded and compared with TargetSettingsEnabled in
        /// TrackData.
        /// </summary>
        protected bool InitialTargetSettingState;

        private string _recommendationText;
        private string _selectedItem;

        private bool _targetSettingsEnabled;
        private T _targetValue;

        private string _targetValueLabel;

        public ICommand CancelCommand { get; set; }

        public ICommand SaveCommand { get; set; }


        public T TargetValue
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

        /// <summary>
        /// A plain auto property without SetValue, unlike the other bindable properties here.
        /// </summary>
        public IList<string> TargetList { get; set; }

        public string SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Null is ignored, so a cleared selection keeps the last choice; a non-null value
                // also becomes the label, keeping the label in step with the selection.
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

        protected abstract Task InitializeData();

        protected abstract void SetSelectedItem();

        protected abstract void Save();
        
        protected abstract T ParseSelectedItem();

        protected TargetSettingsPopupViewModel(IUiThreadService uiThreadService,
            IPopupNavigationService popupNavigationService,
            IConfigurationService configurationService,
            ILocalizationService localizationService,
            IDataTrackingService dataTrackingService) :
            base(uiThreadService)
        {
            PopupNavigationService = popupNavigationService;
            ConfigurationService = configurationService;
            LocalizationService = localizationService;
            DataTrackingService = dataTrackingService;
        }

        public async Task Initialize(NormeVanCategory category)
        {
            await base.Initialize();
            // Cleared before InitializeData assigns the list for the new session.
            TargetList = null;
            NormeVanCategory = category;
            await InitializeData();
            // Commands are created after the data is loaded, so before the first Initialize both
            // CancelCommand and SaveCommand are null.
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            CancelCommand = new AsyncCommand(param =>
            {
                // Discards an unsaved pick: with TargetValue 10000 and "12,000" selected, Cancel
                // resets the selection and the label to the formatted 10000.
                SetSelectedItem();
                return PopupNavigationService.RemovePopupAsync(true);
            });
            SaveCommand = new AsyncCommand(param =>
            {
                // Save is synchronous here and runs to completion before the popup is removed.
                Save();
                return PopupNavigationService.RemovePopupAsync(true);
            });
        }

        protected void TrackData(string valueChangedField, string stateChangedField)
        {
            // Compares the parsed selection with the loaded TargetValue through Equals; for
            // example, 10000 against a selection of "12,000" logs the value-changed field with
            // 12000.
            var currentTarget = ParseSelectedItem();
            if (!TargetValue.Equals(currentTarget))
            {
                var valueChangedEvent = new DataTrackingEvent("WellbeingNormeVan");
                valueChangedEvent.Add(valueChangedField, currentTarget);
                DataTrackingService.TrackEvent(valueChangedEvent);
            }
            // Logged only when the enabled flag differs from its snapshot, with text such as
            // "State changed from False to True".
            if (InitialTargetSettingState != TargetSettingsEnabled)
            {
                var stateChangedEvent = new DataTrackingEvent("WellbeingNormeVan");
                stateChangedEvent.Add(stateChangedField, $"State changed from {InitialTargetSettingState} to {TargetSettingsEnabled}");
                DataTrackingService.TrackEvent(stateChangedEvent);
            }
        }
    }
}
