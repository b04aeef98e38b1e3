/*
 * Drives a screen that lists hearing systems found over BLE and opens a details view for one of
 * them. FindHearingAidsAsync, bound through CmdFindHearingAids, first deals with location
 * permission on Android and then starts a discovery. During that discovery, OnAvailableDeviceFound
 * keeps DiscoveryResults in step with each report. Picking a list item sets
 * SelectedDiscoveryResult, whose setter navigates instead of storing the item, while CmdStartAad
 * navigates with no result. Both paths pass the choice to the details view model as the navigation
 * payload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace ActivityDetection.Ui
{
    class ActivityDetectionViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Replaced only through the DiscoveryResults setter so bindings are notified; the
        /// constructor sets it to an empty collection before any discovery can run.
        /// </summary>
        private ObservableCollection<IDiscoveryResult> _discoveryResults;
        private string _title = "Activity Detection Test";
        private ICommand _cmdFindHearingAids;

        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;
        private readonly IBleDiscovery _bleDiscovery;
        private readonly IPermissionManager _permissionManager;
        private ICommand _cmdStartAad;

        public ObservableCollection<IDiscoveryResult> DiscoveryResults
        {
            get
            {
                return _discoveryResults;
            }

            set
            {
                SetValue(ref _discoveryResults, value, "DiscoveryResults");
            }
        }

        public IDiscoveryResult SelectedDiscoveryResult
        {
            get
            {
                return null; // only used to navigate in this viewmodel -> no property exists
            }

            set
            {
                // Navigation runs on every assignment, null included; the change notice afterwards
                // makes bindings re-read the getter, which always yields null.
                NavigateToAadDetails(value);
                NotifyPropertyChange("SelectedDiscoveryResult");
            }
        }

        public ICommand CmdFindHearingAids
        {
            get
            {
                return _cmdFindHearingAids;
            }

            set
            {
                SetValue(ref _cmdFindHearingAids, value, "CmdFindHearingAids");
            }
        }

        public ICommand CmdStartAad
        {
            get
            {
                return _cmdStartAad;
            }

            set
            {
                SetValue(ref _cmdStartAad, value, "CmdStartAad");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                SetValue(ref _title, value, "Title");
            }
        }

        public ActivityDetectionViewModel(INavigationService<PropertyChangedHandlerBase> navigationService, IBleDiscovery bleDiscovery, IPermissionManager permissionManager, ICommandFactoryService commandFactoryService)
        {
            DiscoveryResults = new ObservableCollection<IDiscoveryResult>();

            _navigationService = navigationService;
            _bleDiscovery = bleDiscovery;
            _permissionManager = permissionManager;
            // StartAad is synchronous, while the find command uses CreateAsync so the factory
            // receives the returned Task.
            CmdStartAad = commandFactoryService.Create(StartAad);
            CmdFindHearingAids = commandFactoryService.CreateAsync(FindHearingAidsAsync);
        }

        public void StartAad()
        {
            // A null payload opens the details view without a selected device.
            NavigateToAadDetails(null);
        }

        public async Task FindHearingAidsAsync()
        {
            var operatingSystem = BasicLocator.CurrentBasic.Resolve<IEnvironmentInfoProvider>().EnvironmentInformation.OperationSystem;
            // Permission is checked only on Android; other platforms go straight to discovery.
            if (operatingSystem == OperatingSystem.Android)
            {
                var permission = _permissionManager.GetPermissionStatus(PermissionType.PERMISSIONS_CATEGORY_LOCATION);
                Log.Message($"Location permission granted? {permission}");
                if( permission != PermissionStatus.Granted)
                {
                    // The request is cancelled if not answered within 10000 ms, that is 10
                    // seconds. Its result is only logged, so discovery below runs whether or not
                    // permission was granted.
                    var permissionRequestResult = await _permissionManager.RequestPermissionAsync(PermissionType.PERMISSIONS_CATEGORY_LOCATION, new CancellationTokenSource(10000).Token);
                    Log.Message($"Location permission granted by user? {permissionRequestResult.Status}");
                }
            }

            // The token cancels discovery after 60000 ms (60 seconds); each report in that time
            // goes to OnAvailableDeviceFound.
            await _bleDiscovery.DiscoverHearingSystemsAsync(OnAvailableDeviceFound, new CancellationTokenSource(60000).Token);
        }

        /// <summary>
        /// Matches reports using the collection's equality check on IDiscoveryResult. An unseen
        /// result is appended, and a known one reporting IsEmpty is dropped. Any other known result
        /// is removed and appended again, so the list raises change events for its new state and
        /// the entry moves to the end.
        /// </summary>
        private void OnAvailableDeviceFound(IDiscoveryResult discoveryResult)
        {
            if (!DiscoveryResults.Contains(discoveryResult))
            {
                DiscoveryResults.Add(discoveryResult);
            }
            else if (discoveryResult.IsEmpty)
            {
                DiscoveryResults.Remove(discoveryResult);
            }
            else
            {
                DiscoveryResults.Remove(discoveryResult);
                DiscoveryResults.Add(discoveryResult);
            }
        }

        private void NavigateToAadDetails(IDiscoveryResult selectedDiscoveryResult)
        {
            // create ui by payload
            var detailsViewModel = BasicLocator.CurrentBasic.Resolve<ActivityDetectionDetailsViewModel>();

            var parameter = new BaseNavigationArgs()
            {
                Payload = selectedDiscoveryResult,
            };

            _navigationService.Navigate(detailsViewModel, parameter);
        }
    }
}
