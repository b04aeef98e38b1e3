/*
 * Shows details of a chosen hearing system and lets the user drive activity detection through
 * commands. When navigation delivers an IDiscoveryResult, the system is selected, stored in
 * BleHearingSystem, and then each display field is filled by its own update task, none of which is
 * awaited. The commands call the activity detection manager and write their outcome to
 * NotificationField and the log. The manager's motion and error events write to the same field, so
 * it always holds the latest message from any of these sources. StartActivityDetectionAsync passes
 * BleHearingSystem as it stands, which is null until a selection has finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ActivityDetection.Core;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace ActivityDetection.Ui
{
    /// <summary>
    /// Every action and event handler catches its own exceptions and logs them, so a failure never
    /// reaches the command or the event source, and NotificationField keeps its earlier text.
    /// </summary>
    internal class ActivityDetectionDetailsViewModel : PropertyChangedHandlerBase, INavigateable
    {
        private readonly IBleDiscovery _bleDiscovery;
        private readonly IActivityDetectionManager _activityDetectionManager;

        /// <summary>
        /// "Not available" stays shown for a side the system lacks, or until the matching update
        /// has written a value.
        /// </summary>
        private string _hearingSystemName = "Not available";
        private string _notificationField = string.Empty;
        private string _firmwareVersionLeft = "Not available";
        private string _firmwareVersionRight = "Not available";

        private string _ruleSetLeft = "Not available";
        private string _ruleSetRight = "Not available";

        private string _brandRight = "Not available";
        private string _brandLeft = "Not available";

        private string _sideRight = "Not available";
        private string _sideLeft = "Not available";

        private string _connectionStateRight = "Not available";
        private string _connectionStateLeft = "Not available";

        /// <summary>
        /// Timeouts in milliseconds: 10 s to start, 5 s to stop and 10 s for the permission
        /// request. Each call creates a new CancellationTokenSource that cancels itself after that
        /// delay.
        /// </summary>
        private const int StartActivityDetectionTimeout = 10000;
        private const int StopActivityDetectionTimeout = 5000;
        private const int RequestPermissionTimeout = 10000;

        public ICommand GetPermissionStatusCommand { get; set; }

        public ICommand RequestPermissionCommand { get; set; }

        public ICommand StartActivityDetectionCommand { get; set; }

        public ICommand StopActivityDetectionCommand { get; set; }

        public ICommand GetActivityCommand { get; set; }

        public string HearingSystemName
        {
            get => _hearingSystemName;
            set => SetValue(ref _hearingSystemName, value);
        }

        public string NotificationField
        {
            get => _notificationField;
            set => SetValue(ref _notificationField, value);
        }

        public string FirmwareVersionLeft
        {
            get => _firmwareVersionLeft;
            set => SetValue(ref _firmwareVersionLeft, value);
        }

        public string FirmwareVersionRight
        {
            get => _firmwareVersionRight;
            set => SetValue(ref _firmwareVersionRight, value);
        }

        public string RuleSetLeft
        {
            get => _ruleSetLeft;
            set => SetValue(ref _ruleSetLeft, value);
        }

        public string RuleSetRight
        {
            get => _ruleSetRight;
            set => SetValue(ref _ruleSetRight, value);
        }

        public string BrandRight
        {
            get => _brandRight;
            set => SetValue(ref _brandRight, value);
        }

        public string BrandLeft
        {
            get => _brandLeft;
            set => SetValue(ref _brandLeft, value);
        }

        public string SideRight
        {
            get => _sideRight;
            set => SetValue(ref _sideRight, value);
        }

        public string SideLeft
        {
            get => _sideLeft;
            set => SetValue(ref _sideLeft, value);
        }

        public string ConnectionStateRight
        {
            get => _connectionStateRight;
            set => SetValue(ref _connectionStateRight, value);
        }

        public string ConnectionStateLeft
        {
            get => _connectionStateLeft;
            set => SetValue(ref _connectionStateLeft, value);
        }

        /// <summary>
        /// Set only after SelectAsync succeeds in UpdateHearingSystemInformation, and then replaced
        /// on each later successful navigation.
        /// </summary>
        public IBleHearingSystem BleHearingSystem { get; set; }

        /// <summary>
        /// The manager events are subscribed here, for the view model's whole lifetime, so motion
        /// and error messages appear even before any command has run.
        /// </summary>
        public ActivityDetectionDetailsViewModel(IBleDiscovery bleDiscovery, IActivityDetectionManager activityDetectionManager,
            ICommandFactoryService commandFactoryService)
        {
            _bleDiscovery = bleDiscovery;
            _activityDetectionManager = activityDetectionManager;

            InitCommands(commandFactoryService);

            _activityDetectionManager.MotionInformationChanged += OnMotionInformationChanged;
            _activityDetectionManager.ErrorOccured += OnErrorOccured;
        }

        /// <summary>
        /// The permission-status and get-activity commands only read manager properties, so they
        /// use the synchronous Create; the other three await the manager and use CreateAsync.
        /// </summary>
        private void InitCommands(ICommandFactoryService commandFactoryService)
        {
            GetPermissionStatusCommand = commandFactoryService.Create(GetPermissionStatus);
            RequestPermissionCommand = commandFactoryService.CreateAsync(RequestPermissionAsync);
            StartActivityDetectionCommand = commandFactoryService.CreateAsync(StartActivityDetectionAsync);
            StopActivityDetectionCommand = commandFactoryService.CreateAsync(StopActivityDetectionAsync);
            GetActivityCommand = commandFactoryService.Create(GetActivity);
        }

        private void GetActivity()
        {
            try
            {
                // Reads the manager's last known motion and makes no device call.
                NotificationField = $"Current Motion is: {_activityDetectionManager.CurrentMotionInformation}";

                Log.Message(NotificationField);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private async Task StopActivityDetectionAsync()
        {
            try
            {
                // A timeout or failure throws here and is logged by the catch, so the notification
                // line below is not updated.
                var result = await _activityDetectionManager.StopActivityDetection(new CancellationTokenSource(StopActivityDetectionTimeout).Token);

                NotificationField = $"Stop Activity Detection: {result} [{_activityDetectionManager.CurrentMotionInformation.ToString()}]";

                Log.Message(NotificationField);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private async Task StartActivityDetectionAsync()
        {
            try
            {
                // The result and the motion state read just after it go into one notification
                // line.
                var result = await _activityDetectionManager.StartActivityDetection(new CancellationTokenSource(StartActivityDetectionTimeout).Token, BleHearingSystem);

                NotificationField = $"Start Activity Detection: {result} [{_activityDetectionManager.CurrentMotionInformation.ToString()}]";

                Log.Message(NotificationField);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private async Task RequestPermissionAsync()
        {
            try
            {
                // The line after this one runs only if the request finishes within 10 s and does
                // not throw.
                var result = await _activityDetectionManager.RequestMotionAndActivityPermission(new CancellationTokenSource(RequestPermissionTimeout).Token);

                NotificationField = $"Permission requested: {result}";

                Log.Message(NotificationField);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private void GetPermissionStatus()
        {
            try
            {
                NotificationField = $"Permission status: {_activityDetectionManager.MotionAndActivityPermissionStatus}";

                Log.Message(NotificationField);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private void OnErrorOccured(object sender, ErrorType e)
        {
            try
            {
                // The time is UTC with unpadded parts, so 09:05:03 shows as "9:5:3".
                NotificationField = $"Error Occured: {e} at {DateTime.UtcNow.Hour}:{DateTime.UtcNow.Minute}:{DateTime.UtcNow.Second}";

                Log.Message(NotificationField);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }

        private void OnMotionInformationChanged(object sender, MotionInformation e)
        {
            try
            {
                // Uses the same unpadded UTC time format as the error handler.
                NotificationField = $"Received Activity: {e} at {DateTime.UtcNow.Hour}:{DateTime.UtcNow.Minute}:{DateTime.UtcNow.Second}";

                Log.Message(NotificationField);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }

        public void NavigatedTo(BaseNavigationArgs arg)
        {
            // A null payload or any other payload type ends here, leaving every field at its
            // current value.
            if (!(arg.Payload is IDiscoveryResult discoveryResult))
            {
                return;
            }

            // Not awaited, so NavigatedTo returns before the selection finishes.
            UpdateHearingSystemInformation(discoveryResult).FireAndForgetSafeAsync();
        }

        private async Task UpdateHearingSystemInformation(IDiscoveryResult his)
        {
            // The selection has a 30 s limit. If it throws, the steps below do not run, and
            // BleHearingSystem and the fields keep their earlier values.
            await _bleDiscovery.SelectAsync(his.HearingSystem, new CancellationTokenSource(30000).Token);

            // This must come before the updates below, because each of them reads
            // BleHearingSystem.
            BleHearingSystem = his.HearingSystem;

            // The displayed name is the one reported for the master side.
            HearingSystemName = BleHearingSystem.DiscoveryInformationManager.GetName(BleHearingSystem.MasterSide);

            // The five updates are started without waiting for each other. Side, brand and
            // connection state finish during this call. Firmware and rule set go on after their
            // first await, so their fields can change later.
            UpdateFirmwareVersion().FireAndForgetSafeAsync();
            UpdateRuleSet().FireAndForgetSafeAsync();
            UpdateBrand().FireAndForgetSafeAsync();
            UpdateSide().FireAndForgetSafeAsync();
            UpdateConnectionState().FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Reads the current state for each side that is present, then subscribes so that later
        /// changes keep both labels up to date.
        /// </summary>
        private Task UpdateConnectionState()
        {
            if (BleHearingSystem.HasLeft())
            {
                var stateLeft = BleHearingSystem.DeviceStateManager.GetConnectionState(Side.Left);
                ConnectionStateLeft = stateLeft.ToString();
            }
            if (BleHearingSystem.HasRight())
            {
                var stateRight = BleHearingSystem.DeviceStateManager.GetConnectionState(Side.Right);
                ConnectionStateRight = stateRight.ToString();
            }

            BleHearingSystem.DeviceStateManager.ConnectionStatusChanged += OnConnectionStatusChanged;

            return Task.CompletedTask;
        }

        private void OnConnectionStatusChanged(object sender, ConnectionStatusChangeArgs e)
        {
            // Both sides are checked separately. An event for any other side value changes neither
            // label.
            if (e.Side == Side.Left)
            {
                ConnectionStateLeft = e.ConnectionState.ToString();
            }

            if (e.Side == Side.Right)
            {
                ConnectionStateRight = e.ConnectionState.ToString();
            }
        }

        /// <summary>
        /// No device call is made: each label shows its side's enum name, but only for a side the
        /// system reports as present.
        /// </summary>
        private Task UpdateSide()
        {
            if (BleHearingSystem.HasLeft())
            {
                SideLeft = Side.Left.ToString();
            }

            if (BleHearingSystem.HasRight())
            {
                SideRight = Side.Right.ToString();
            }


            return Task.CompletedTask;
        }

        private Task UpdateBrand()
        {
            // The brand comes from the discovery information that is already held, so this method
            // completes without awaiting.
            if (BleHearingSystem.HasLeft())
            {
                var brand = BleHearingSystem.DiscoveryInformationManager.GetBrand(Side.Left);
                BrandLeft = brand.ToString();
            }

            if (BleHearingSystem.HasRight())
            {
                Brand brand = BleHearingSystem.DiscoveryInformationManager.GetBrand(Side.Right);
                BrandRight = brand.ToString();
            }

            return Task.CompletedTask;
        }

        private async Task UpdateRuleSet()
        {
            if (BleHearingSystem.HasLeft())
            {
                // Passing default gives CancellationToken.None, so this code sets no timeout. The
                // right side is requested only after the left one completes.
                var ruleSetLeft = await BleHearingSystem.RuleSetVersionManager.GetRuleSetVersionAsync(Side.Left, default);
                RuleSetLeft = ruleSetLeft.ToString();
            }

            if (BleHearingSystem.HasRight())
            {
                var ruleSetRight = await BleHearingSystem.RuleSetVersionManager.GetRuleSetVersionAsync(Side.Right, default);
                RuleSetRight = ruleSetRight.ToString();
            }
        }

        private async Task UpdateFirmwareVersion()
        {
            if (BleHearingSystem.HasLeft())
            {
                // The same sequence as UpdateRuleSet: the left value is read first, then the
                // right. A throw on the left leaves the right side unread.
                var firmwareVersionLeft = await BleHearingSystem.FirmwareVersionManager.GetFirmwareVersionAsync(Side.Left, default);
                FirmwareVersionLeft = firmwareVersionLeft.ToString();
            }

            if (BleHearingSystem.HasRight())
            {
                var firmwareVersionRight = await BleHearingSystem.FirmwareVersionManager.GetFirmwareVersionAsync(Side.Right, default);
                FirmwareVersionRight = firmwareVersionRight.ToString();
            }
        }

        public void NavigateFrom(BaseNavigationArgs arg)
        {
        }
    }
}
