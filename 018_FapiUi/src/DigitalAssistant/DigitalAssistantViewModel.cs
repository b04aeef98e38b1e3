/*
 * Shows a titled menu of digital assistant service screens, where each entry carries an action
 * that navigates to its view model through the injected navigation service. Choosing an entry runs
 * that action at once and then clears the selection, so the menu behaves as a list of buttons, not
 * as a lasting choice.
 */
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using System.Collections.ObjectModel;
using Fapi.Ui.DataLogging;

namespace Fapi.Ui.DigitalAssistant
{
    public class DigitalAssistantViewModel : PropertyChangedHandlerBase
    {
        private DebugViewItem _selectedOption;
        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;

        /// <summary>
        /// The list is built once in the constructor, and the entries appear in the order written
        /// in InitOptions.
        /// </summary>
        public ObservableCollection<DebugViewItem> Options { get; set; }
        public string Title { get; set; }


        public DebugViewItem SelectedOption
        {
            get
            {
                return _selectedOption;

            }
            set
            {
                // The field is written directly, without SetValue, so the chosen entry is
                // available only while its Open action runs.
                _selectedOption = value;

                // Setting null, or an entry without an Open action, navigates nowhere.
                _selectedOption?.Open?.Invoke();

                // Resetting to null after navigating means the same entry can be chosen again and
                // opens again.
                SetValue(ref _selectedOption, null);
            }
        }

        public DigitalAssistantViewModel(INavigationService<PropertyChangedHandlerBase> navigationService)
        {
            Title = "Digital Assistant Services";
            _navigationService = navigationService;
            InitOptions();
        }

        private void InitOptions()
        {
            // Each Open holds a NavigateTo method group, so no navigation happens until the entry
            // is selected. The titles are display text only and play no part in navigation.
            Options = new ObservableCollection<DebugViewItem>
            {
                new DebugViewItem{Title = "Acoustic Coupling", Open = NavigateTo<AcousticCouplingViewModel>},
                new DebugViewItem{Title = "Audiogram", Open= NavigateTo<AudiogramViewModel>},
                new DebugViewItem{Title = "Automatic Receiver Detection", Open= NavigateTo<AutomaticReceiverDetectionViewModel>},
                new DebugViewItem{Title = "Channel Gain", Open= NavigateTo<ChannelGainViewModel>},
                new DebugViewItem{Title = "Class Bases Frequency Shaping", Open= NavigateTo<CbfsViewModel>},
                new DebugViewItem{Title = "Data Logging", Open= NavigateTo<ExtendedDataCollectionViewModel>},
                new DebugViewItem{Title = "Digital Assistant", Open= NavigateTo<DigitalAssistantServiceViewModel>},
                new DebugViewItem{Title = "Fitting Parameters", Open= NavigateTo<FittingParametersViewModel>},
                new DebugViewItem{Title = "FW System Configuration", Open= NavigateTo<FwSystemConfigurationViewModel>},
                new DebugViewItem{Title = "General Hearing Instrument Description", Open= NavigateTo<GeneralHearingInstrumentDescriptionViewModel>},
                new DebugViewItem{Title = "Mic Mode", Open= NavigateTo<MicModeViewModel>},
                new DebugViewItem{Title = "Natural Focus", Open= NavigateTo<NaturalFocusViewModel>},
                new DebugViewItem{Title = "Own Voice Detection", Open= NavigateTo<OwnVoiceDetectionViewModel>},
            };
        }

        /// <summary>
        /// Navigation is done by view model type alone; no entry passes any other data to the
        /// target.
        /// </summary>
        private void NavigateTo<TViewModel>() where TViewModel : PropertyChangedHandlerBase
        {
            _navigationService.Navigate<TViewModel>();
        }
    }
}
