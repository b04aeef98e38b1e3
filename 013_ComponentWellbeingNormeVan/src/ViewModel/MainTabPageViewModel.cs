/*
 * Hosts the three activity dashboards as tabs and passes events on to them. New wellbeing data
 * goes to each dashboard's Update, and Bluetooth connection changes go to each dashboard's error
 * visibility. Initialize must run first, because it registers as the connection observer,
 * subscribes to new data and fetches the OVD training feature that the social dashboard also
 * needs. The last connection state is kept so that an OVD status change can refresh the social
 * dashboard without a new connection event. Tab changes and shown warnings are reported to the
 * tracking service.
 */
using System.ComponentModel;
using System.Windows.Input;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
using Component.Wellbeing.Contracts.Models;
using Component.Wellbeing.Contracts.Services;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class MainTabPageViewModel : ViewModelBase, IConnectionStateObserver
    {
        private readonly IWellbeingDataService _wellbeingDataService;
        private readonly IDataTrackingService _dataTrackingService;
        private readonly IHearingSystemFeatureService _hearingSystemFeatureService;
        private readonly IBleConnectionService _bleConnectionService;

        /// <summary>
        /// Physical activity is the tab that is selected, and tracked as visited, when Initialize
        /// runs.
        /// </summary>
        private NormeVanCategory _selectedNormeVanCategory = NormeVanCategory.PhysicalActivity;
        private HearingSystemCommunicationState _bleConnectionStatus;
        private ICommand _setTabSelectionCommand;
        private IHearingSystemFeature _ovdFeature;

        public NormeVanCategory SelectedNormeVanCategory 
        {
            get => _selectedNormeVanCategory;
            set => SetValue(ref _selectedNormeVanCategory, value);
        }
        
        public ICommand SetTabSelectionCommand
        {
            get => _setTabSelectionCommand;
            set => SetValue(ref _setTabSelectionCommand, value);
        }

        public PhysicalActivityDashboardViewModel PhysicalActivityViewModel { get; }
        public SocialActivityDashboardViewModel SocialActivityViewModel { get; }
        public HearingActivityDashboardViewModel HearingActivityViewModel { get; }

        public MainTabPageViewModel(
            IUiThreadService uiThreadService,
            IWellbeingDataService wellbeingDataService,
            IBleConnectionService bleConnectionService,
            IHearingSystemFeatureService hearingSystemFeatureService,
            IDataTrackingService dataTrackingService,
            PhysicalActivityDashboardViewModel physicalActivityViewModel,
            SocialActivityDashboardViewModel socialActivityViewModel,
            HearingActivityDashboardViewModel hearingActivityViewModel) 
            : base(uiThreadService)
        {
            _wellbeingDataService = wellbeingDataService;
            _dataTrackingService = dataTrackingService;
            _bleConnectionService = bleConnectionService;
            _hearingSystemFeatureService = hearingSystemFeatureService;
            PhysicalActivityViewModel = physicalActivityViewModel;
            SocialActivityViewModel = socialActivityViewModel;
            HearingActivityViewModel = hearingActivityViewModel;
        }

        public override void Initialize()
        {
            _bleConnectionService.RegisterConnectionObserver(this);
            PhysicalActivityViewModel?.Initialize();
            SocialActivityViewModel?.Initialize();
            HearingActivityViewModel?.Initialize();
            _wellbeingDataService.NewDataReceived += WellbeingDataReceived;
            // Waits on the lookup so the feature is available for the StatusChanged subscription
            // on the next line and for later connection callbacks.
            _ovdFeature = _hearingSystemFeatureService.GetHearingSystemFeature("OvdTrainingHearingSystemFeature").Result;
            _ovdFeature.StatusChanged +=OnOvdFeatureStatusChanged;

            // The parameter must be a boxed NormeVanCategory, or the cast throws. Every selection,
            // including a repeat of the current tab, records a visit event.
            SetTabSelectionCommand = new Command(param =>
            {
                SelectedNormeVanCategory = (NormeVanCategory)param;
                _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
                    .Add("NormeVanDashboardVisited", SelectedNormeVanCategory));
            });
            // Runs the command once with the default tab so the first dashboard visit is tracked
            // too.
            SetTabSelectionCommand.Execute(SelectedNormeVanCategory);
        }

        /// <summary>
        /// Detaches only the data-received handler added in Initialize.
        /// </summary>
        public void DeregisterEventHandlers()
        {
            _wellbeingDataService.NewDataReceived -= WellbeingDataReceived;
        }

        /// <summary>
        /// Every dashboard gets the new state, and the social one also gets the OVD feature. At
        /// most one warning event is tracked per call: a Bluetooth warning when not connected,
        /// otherwise an OVD warning when the feature is null or its status is not On.
        /// </summary>
        public void ConnectionStateChanged(HearingSystemCommunicationState connectionState)
        {
            _bleConnectionStatus = connectionState;
            PhysicalActivityViewModel.UpdateErrorVisibility(connectionState);
            HearingActivityViewModel.UpdateErrorVisibility(connectionState);
            SocialActivityViewModel.UpdateErrorVisibility(connectionState, _ovdFeature);
            if(_bleConnectionStatus != HearingSystemCommunicationState.Connected)
            {
                    _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
                    .Add("NormeVanBluetoothWarningShown", "Main Activity"));
            }
            else if (_ovdFeature?.Status != FeatureStatus.On ) 
            {
                _dataTrackingService.TrackEvent(new DataTrackingEvent("WellbeingNormeVan")
                    .Add("NormeVanOvdWarningShown", string.Empty));
            }
        }

        /// <summary>
        /// Uses the connection state stored by the last ConnectionStateChanged call; before any
        /// such call it is the enum's default value.
        /// </summary>
        private void OnOvdFeatureStatusChanged(object sender, FeatureStatusChangedEventArgs args)
        {
            SocialActivityViewModel.UpdateErrorVisibility(_bleConnectionStatus, _ovdFeature);
        }

        /// <summary>
        /// Passes the same data object to all three dashboards in a fixed order: physical, social,
        /// hearing.
        /// </summary>
        private void WellbeingDataReceived(object sender, NewDataReceivedEventArgs e)
        {
            PhysicalActivityViewModel.Update(e.WellbeingData);
            SocialActivityViewModel.Update(e.WellbeingData);
            HearingActivityViewModel.Update(e.WellbeingData);
        }
    }
}
