/*
 * Runs the wellbeing dashboard menu: it holds the tiles, forwards each new batch of wellbeing data
 * to every tile, and refreshes data when the app becomes active. It also shows a Bluetooth error
 * whenever the hearing system is not connected. Initialize subscribes to data events and registers
 * as a connection observer. Each connection callback updates the error view and re-decides whether
 * the step counter tile is shown. When connected, that decision compares device firmware against a
 * minimum version and saves the result; otherwise it falls back to the saved flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.Menu;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class MainMenuViewModel : ViewModelBase, IConnectionStateObserver
    {
        private readonly IBleConnectionService _bleConnectionService;
        private readonly IConfigurationService _configurationService;
        private readonly IDataTrackingService _dataTrackingService;
        private readonly IDeviceConnectionService _deviceConnectionService;
        private readonly IWellbeingDataService _wellbeingDataService;

        /// <summary>
        /// Starts as NotInitialized, so until the first connection callback the step counter
        /// decision comes from the stored configuration flag.
        /// </summary>
        private HearingSystemCommunicationState _bleConnectionStatus = HearingSystemCommunicationState.NotInitialized;

        private ErrorViewModel _errorViewModel;
        private NormeVanCategory _selectedNormeVanCategory = NormeVanCategory.PhysicalActivity;
        private ObservableCollection<MenuTileViewModel> _menuItems;

        private bool _showError;
        
        /// <summary>
        /// Compared as System.Version component by component: "10.20.31" enables the step counter,
        /// "10.3.0" does not because 3 &lt; 20, and "10.20" does not because its missing build
        /// component counts as lower than 30.
        /// </summary>
        private static Version MinimumFirmwareForStepCounterSupport { get; } = new Version("10.20.30");

        public NormeVanCategory SelectedNormeVanCategory
        {
            get => _selectedNormeVanCategory;
            set => SetValue(ref _selectedNormeVanCategory, value);
        }
        
        public ObservableCollection<MenuTileViewModel> MenuItems
        {
            get => _menuItems;
            set => SetValue(ref _menuItems, value);
        }

        public ErrorViewModel ErrorViewModel
        {
            get => _errorViewModel;
            set => SetValue(ref _errorViewModel, value);
        }

        public bool ShowError
        {
            get => _showError;
            set => SetValue(ref _showError, value);
        }

        public MainMenuViewModel(IUiThreadService uiThreadService,
            IWellbeingDataService wellbeingDataService,
            IDataTrackingService dataTrackingService,
            IApplicationLifecycle applicationLifecycle,
            IBleConnectionService bleConnectionService, 
            IDeviceConnectionService deviceConnectionService,
            IConfigurationService configurationService,
            MovementMenuTileViewModel movementTileView,
            HearingActivityMenuTileViewModel hearingTileViewModel,
            SocialMenuTileViewModel socialTileViewModel,
            StepCounterMenuTileViewModel stepsCounterViewModel,
            ErrorViewModel errorViewModel) 
            : base(uiThreadService)
        {
            _wellbeingDataService = wellbeingDataService;
            _dataTrackingService = dataTrackingService;
            _bleConnectionService = bleConnectionService;
            _deviceConnectionService = deviceConnectionService;
            _configurationService = configurationService;

            // Subscribed for the lifetime of the object; DeregisterEventHandlers does not remove
            // this handler.
            applicationLifecycle.LifecycleStateChanged += OnLifecycleStateChanged;

            // The step counter tile comes first, matching the index 0 that UpdateMenuEntries uses
            // when it adds the tile back.
            MenuItems = new ObservableCollection<MenuTileViewModel>
            {
                stepsCounterViewModel, movementTileView, hearingTileViewModel, socialTileViewModel
            };
            ErrorViewModel = errorViewModel;
        }

        public void ConnectionStateChanged(HearingSystemCommunicationState connectionState)
        {
            _bleConnectionStatus = connectionState;
            // Forget pattern to avoid Hanging UI due to this call being challenging at times
            UpdateStepCounterVisibility().ConfigureAwait(false);
            if (_bleConnectionStatus == HearingSystemCommunicationState.Connected)
            {
                ErrorViewModel.Update(false, ErrorPopupType.BluetoothError);
                ShowError = false;
            }
            else if (_bleConnectionStatus != HearingSystemCommunicationState.Connected)
            {
                // Every state other than Connected, including NotInitialized, shows the error and
                // logs another tracking event on each callback.
                ErrorViewModel.Update(true, ErrorPopupType.BluetoothError);
                ShowError = true;
                var trackingEvent = new DataTrackingEvent("WellbeingNormeVan");
                trackingEvent.Add("NormeVanBluetoothWarningShown", "Main Activity");
                _dataTrackingService.TrackEvent(trackingEvent);
            }
        }

        public override async Task Initialize()
        {
            // Tiles are initialized one at a time, in menu order, and before the data subscription
            // below, so no data batch reaches a tile that has not been initialized yet.
            foreach (var menuItem in MenuItems)
            {
                await menuItem.Initialize();
            }
            
            var trackingEvent = new DataTrackingEvent("WellbeingNormeVan");
            trackingEvent.Add("NormeVanDashboardVisited", string.Empty);
            await _dataTrackingService.TrackEvent(trackingEvent);

            // Added on every Initialize; without DeregisterEventHandlers in between, a second
            // Initialize would deliver each batch to the tiles twice.
            _wellbeingDataService.NewDataReceived += WellbeingDataReceived;
            _bleConnectionService.RegisterConnectionObserver(this);
            // The observer hears the state only when it first registers; the step counter flag
            // (firmware or debug switch) may have changed since the menu was last shown.
            await UpdateStepCounterVisibility();
        }

        public void DeregisterEventHandlers()
        {
            _wellbeingDataService.NewDataReceived -= WellbeingDataReceived;
        }
        
        private async void OnLifecycleStateChanged(object sender, LifecycleState e)
        {
            // Only the transition to Active triggers a refresh; other lifecycle states are
            // ignored.
            if (e == LifecycleState.Active)
            {
                await _wellbeingDataService.RefreshData().ConfigureAwait(false);
            }
        }

        private void WellbeingDataReceived(object sender, NewDataReceivedEventArgs e)
        {
            // Every tile receives the same WellbeingData instance, in menu order.
            foreach (var menuItem in MenuItems)
            {
                menuItem.Update(e.WellbeingData);
            }
        }

        private async Task UpdateStepCounterVisibility()
        {
            // Firmware is only queried while connected; otherwise the last saved decision is
            // reused.
            if (_bleConnectionStatus == HearingSystemCommunicationState.Connected)
            {
                var deviceInformation = await _deviceConnectionService.GetDeviceInformation();
                // A null device information object or an empty firmware string falls through to
                // the stored flag instead of deciding from firmware.
                if (deviceInformation != null && !string.IsNullOrEmpty(deviceInformation.HiFirmware))
                {
                    // The Version constructor throws on strings that are not dotted numbers, and
                    // that exception leaves this method.
                    var currentDeviceFirmwareVersion = new Version(deviceInformation.HiFirmware);
                    var stepCounterFeatureSupported = currentDeviceFirmwareVersion.CompareTo(MinimumFirmwareForStepCounterSupport) >= 0;
                    
                    // Saving the result is what lets later calls made while disconnected reuse the
                    // firmware-based decision.
                    await _configurationService.SetConfiguration(ConfigurationKeys.StepCounterFeatureEnabled, stepCounterFeatureSupported);
                    UpdateMenuEntries(stepCounterFeatureSupported);
                    return;
                }
            }

            var stepCounterFeatureConfigValue = await _configurationService.GetConfiguration(ConfigurationKeys.StepCounterFeatureEnabled);
            UpdateMenuEntries(stepCounterFeatureConfigValue);
        }

        /// <summary>
        /// Adds the tile only if none is present and removes it only if one is, so repeated calls
        /// with the same flag leave the collection unchanged.
        /// </summary>
        private void UpdateMenuEntries (bool showStepCounter)
        {
            // Step counter view model is cached when it's marked as invisible hence a simple add is not sufficient
            if (showStepCounter && !MenuItems.OfType<StepCounterMenuTileViewModel>().Any())
            {
                // A fresh instance comes from the service provider and goes to the front of the
                // menu, the same position the constructor gives it.
                var stepCounterMenuTileViewModel = (StepCounterMenuTileViewModel) Startup.ServiceProvider.GetService(typeof(StepCounterMenuTileViewModel));
                MenuItems.Insert(0, stepCounterMenuTileViewModel);
            }

            if (!showStepCounter && MenuItems.OfType<StepCounterMenuTileViewModel>().Any())
            {
                // Removes the first step counter tile; the add guard above keeps at most one in
                // the collection.
                MenuItems.Remove(MenuItems.OfType<StepCounterMenuTileViewModel>().First());
            }
        }
    }
}
