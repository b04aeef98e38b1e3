/*
 * Base class for the wellbeing dashboards, holding their shared wiring to the data service, BLE
 * connection, app lifecycle and the OVD hearing-system feature. Initialize subscribes to
 * connection changes, new data, lifecycle changes and the feature's status. Subclasses implement
 * Update to show data and UpdateErrorVisibility to show the error banner. Each connection change
 * stores the latest state, so a later feature status change can recompute visibility from it, and
 * the change logs a tracking event when the state is not connected, or is connected while the
 * feature is not available.
 */
using Component.Contracts;
using Component.Contracts.Models;
using Component.Command;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;
using System;
using System.Threading.Tasks;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract class BaseDashboardViewModel : ViewModelBase, IConnectionStateObserver
    {
        protected readonly IWellbeingDataService _wellbeingDataService;
        protected readonly ILocalizationService _localizationService;
        private readonly IBleConnectionService _bleConnectionService;
        private readonly IHearingSystemFeatureService _hearingSystemFeatureService;
        private readonly IDataTrackingService _dataTrackingService;
        private readonly IApplicationLifecycle _applicationLifecycle;

        private ErrorViewModel _errorViewModel;
        private HistoryViewModel _historyViewModel;

        /// <summary>
        /// Holds the enum's default value until the first connection callback arrives.
        /// </summary>
        protected HearingSystemCommunicationState _bleConnectionStatus;
        protected IHearingSystemFeature _ovdFeature;

        public ErrorViewModel ErrorViewModel
        {
            get => _errorViewModel;
            set => SetValue(ref _errorViewModel, value);
        }

        public HistoryViewModel HistoryViewModel
        {
            get => _historyViewModel;
            set => SetValue(ref _historyViewModel, value);
        }

        public BaseDashboardViewModel(IUiThreadService uiThreadService, IWellbeingDataService wellbeingDataService, IBleConnectionService bleConnectionService, IHearingSystemFeatureService hearingSystemFeatureService, IDataTrackingService dataTrackingService, IApplicationLifecycle applicationLifecycle, ErrorViewModel errorViewModel, HistoryViewModel historyViewModel, ILocalizationService localizationService)
          : base(uiThreadService)
      {
            ErrorViewModel = errorViewModel;
            HistoryViewModel = historyViewModel;
            _wellbeingDataService = wellbeingDataService;
            _bleConnectionService = bleConnectionService;
            _hearingSystemFeatureService = hearingSystemFeatureService;
            _dataTrackingService = dataTrackingService;
            _applicationLifecycle = applicationLifecycle;
            _localizationService = localizationService;
      }

        public override async Task Initialize()
        {
            // Connection callbacks can arrive before the awaited feature lookup below has
            // finished, while _ovdFeature is still null.
            _bleConnectionService.RegisterConnectionObserver(this);
            _wellbeingDataService.NewDataReceived += WellbeingDataReceived;
            _applicationLifecycle.LifecycleStateChanged += OnLifecycleStateChanged;

            _ovdFeature = await _hearingSystemFeatureService.GetHearingSystemFeature("OvdTrainingHearingSystemFeature");
            // Removing the handler before adding it keeps a repeated Initialize from attaching it
            // twice when the same feature object is returned.
            _ovdFeature.StatusChanged -= OnOvdFeatureStatusChanged;
            _ovdFeature.StatusChanged += OnOvdFeatureStatusChanged;
        }

        public abstract void Update(WellbeingData wellbeingData);

        public abstract void UpdateErrorVisibility(HearingSystemCommunicationState connectionState);

        public void ConnectionStateChanged(HearingSystemCommunicationState connectionState)
        {
            _bleConnectionStatus = connectionState;

            UpdateErrorVisibility(connectionState);

            // The BLE warning takes priority: the OVD warning is tracked only while connected.
            if (_bleConnectionStatus != HearingSystemCommunicationState.Connected)
            {
                var bleWarningEvent = new DataTrackingEvent("WellbeingNormeVan");
                bleWarningEvent.Add("NormeVanBluetoothWarningShown", "Main Activity");
                _dataTrackingService.TrackEvent(bleWarningEvent);
            }
            else if (_ovdFeature?.Status != FeatureStatus.Available)
            {
                var ovdWarningEvent = new DataTrackingEvent("WellbeingNormeVan");
                ovdWarningEvent.Add("NormeVanOvdWarningShown", string.Empty);
                _dataTrackingService.TrackEvent(ovdWarningEvent);
            }
        }

        /// <summary>
        /// Removes only the lifecycle and data handlers; the connection observer and the feature
        /// status handler stay attached.
        /// </summary>
        public void DeregisterEventHandlers()
        {
            _applicationLifecycle.LifecycleStateChanged -= OnLifecycleStateChanged;
            _wellbeingDataService.NewDataReceived -= WellbeingDataReceived;
        }

        private void OnLifecycleStateChanged(object sender, LifecycleState e)
        {
            if (e == LifecycleState.Resuming)
            {
                // The returned task is discarded, so the handler does not wait for the refresh and
                // does not observe its exceptions.
                _ = _wellbeingDataService.RefreshData();
            }
        }

        private void WellbeingDataReceived(object sender, NewDataReceivedEventArgs e)
        {
            Update(e.WellbeingData);
        }

        private void OnOvdFeatureStatusChanged(object sender, FeatureStatusChangedEventArgs args)
        {
            // A feature change carries no connection state, so the last stored one is reused.
            UpdateErrorVisibility(_bleConnectionStatus);
        }
    }
}
