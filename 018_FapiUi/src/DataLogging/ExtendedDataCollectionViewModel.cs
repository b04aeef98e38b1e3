/*
 * Presents a list of three data-collection views and opens the chosen one. The constructor builds
 * the Options list once. Each entry's Open action creates a new view model from the basic locator
 * and navigates to it. Selecting an item in the bound list runs that action through the
 * SelectedOption setter.
 */
using System.Collections.ObjectModel;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace Fapi.Ui.DataLogging
{
    public class ExtendedDataCollectionViewModel : PropertyChangedHandlerBase
    {
        #region Properties

        public ObservableCollection<DebugViewItem> Options { get; set; }

        /// <summary>
        /// Plain auto-properties: Options and Title are assigned in the constructor, before any
        /// binding reads them.
        /// </summary>
        public string Title { get; set; }

        public DebugViewItem SelectedOption
        {
            get => _selectedOption;
            // Runs the chosen entry's Open action at once, then sets the selection back to null,
            // so the option works as a one-shot button and not as a lasting selection.
            set
            {
                _selectedOption = value;
                _selectedOption?.Open?.Invoke();
                SetValue(ref _selectedOption, null);
            }
        }


        #endregion
        
        public ExtendedDataCollectionViewModel(INavigationService<PropertyChangedHandlerBase> navigationService)
        {
            Title = "Extended Data Collection";
            _navigationService = navigationService;
            // The static locator is captured here and used later, each time an Open action creates
            // the target view model.
            _locator = BasicLocator.CurrentBasic;
            
            InitOptions();
        }

        private void InitOptions()
        {
            Options = new ObservableCollection<DebugViewItem>
            {
                new DebugViewItem
                {
                    Title = "FitPacket",
                    Open = () =>
                    {
                        // A new instance is created on each selection rather than reused.
                        var vm = _locator.CreateInstance<FitPacketViewModel>();
                        _navigationService.Navigate(vm);
                    }
                },
                new DebugViewItem
                {
                    Title = "DataLogging",
                    Open = () =>
                    {
                        var vm = _locator.CreateInstance<DataLoggingViewModel>();
                        _navigationService.Navigate(vm);
                    }
                },
                new DebugViewItem
                {
                    Title = "Snapshot",
                    Open = () =>
                    {
                        var vm = _locator.CreateInstance<SnapshotViewModel>();
                        _navigationService.Navigate(vm);
                    }
                }
            };
        }
        
        #region Member
        
        private DebugViewItem _selectedOption;
        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;
        private readonly IBasicLocator _locator;


        #endregion
    }
}
