/*
 * Debug screen for video call settings, with pickers for a log level and an ICE gathering policy,
 * a toggle for logs, and a button that fetches the VoIP configuration from the backend and shows
 * it as text. The picker and toggle setters pass the choice straight to the ICE link adapter,
 * turning a list position into an enum value by adding one. A log level change reaches the adapter
 * only while logging is enabled, and turning logging on uses the level currently selected. The
 * constructor sets the default level index directly, so nothing is sent to the adapter until the
 * user changes a setting.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Foundation.Core.Ui.MVVM;
using VideoCall.Core.Models;
using VideoCall.Core.Services;

namespace VideoCall.Ui.ViewModels
{
    public class VideoCallDebugViewModel : PropertyChangedHandlerBase
    {
        public List<string> LogLevels { get; } = new List<string>();
        public List<string> IceGatheringPolicies { get; } = new List<string>();

        /// <summary>
        /// The order of these labels has to match the enum order GetIceLinkLogLevel relies on,
        /// because a list position is converted by adding one.
        /// </summary>
        private readonly string[] _iceLinkLogLevels = new[]
        {
            "Verbose",
            "Debug",
            "Info",
            "Warn",
            "Error",
            "Fatal",
            "None"
        };

        private readonly string[] _iceGatheringPolicies = new[]
        {
            "All",
            "No Hosts",
            "Relay"
        };

        private readonly ICommandFactoryService _commandFactoryService;
        private readonly IVideoCallBackendService _videoCallBackendService;
        private readonly IIceLinkAdapter _iceLinkAdapter;

        private int _selectedLogLevelIndex;
        private bool _isIceLinkLogEnabled;
        private int _selectedIceGatheringPolicyIndex;

        private string _entryText;
        private string _getVideoCallConfigurationsText;

        private ICommand _connectCommand;
        private ICommand _getCommand;

        public int SelectedLogLevelIndex
        {
            get => _selectedLogLevelIndex;
            set
            {
                // Returning early on an unchanged index avoids a redundant adapter call.
                if (value == _selectedLogLevelIndex)
                    return;

                SetValue(ref _selectedLogLevelIndex, value);
                // With logging off, the new level is only stored; it is applied the next time
                // IsIceLinkLogEnabled is set to true.
                if (_isIceLinkLogEnabled)
                    _iceLinkAdapter.ActivateIceLinkLogs(GetIceLinkLogLevel());
            }
        }

        public int SelectedIceGatheringPolicyIndex
        {
            get => _selectedIceGatheringPolicyIndex;
            set
            {
                if (value == _selectedIceGatheringPolicyIndex)
                    return;

                SetValue(ref _selectedIceGatheringPolicyIndex, value);
                _iceLinkAdapter.SetIceGatheringPolicy(GetIceGatheringPolicy());
            }
        }

        public bool IsIceLinkLogEnabled
        {
            get => _isIceLinkLogEnabled;
            set
            {
                if(value == _isIceLinkLogEnabled)
                    return;

                SetValue(ref _isIceLinkLogEnabled, value);

                if (_isIceLinkLogEnabled)
                    _iceLinkAdapter.ActivateIceLinkLogs(GetIceLinkLogLevel());
                else
                    _iceLinkAdapter.DeactivateIceLinkLogs();
            }
        }

        public string EntryText
        {
            get => _entryText;
            set => SetValue(ref _entryText, value);
        }

        public string GetVideoCallConfigurationsText
        {
            get => _getVideoCallConfigurationsText;
            set => SetValue(ref _getVideoCallConfigurationsText, value);
        }

        public bool VideoCallOngoingFlag { get; set; }

        public ICommand ConnectCommand
        {
            get => _connectCommand;
            set => SetValue(ref _connectCommand, value);
        }

        public ICommand GetCommand
        {
            get => _getCommand;
            set => SetValue(ref _getCommand, value);
        }

        public VideoCallDebugViewModel(ICommandFactoryService commandFactoryService,
                IVideoCallBackendService videoCallBackendService, IIceLinkAdapter iceLinkAdapter)
        {
            _commandFactoryService = commandFactoryService;
            _videoCallBackendService = videoCallBackendService;
            _iceLinkAdapter = iceLinkAdapter;

            InitializeCommands();
            InitializeIceLinkLogs();
            InitializeIceGatheringPolicies();
        }

        private void InitializeCommands()
        {
            ConnectCommand = _commandFactoryService.Create(OnConnectButtonClicked);
            GetCommand = _commandFactoryService.Create(OnGetConfigurationsButtonClicked);
        }

        private void InitializeIceLinkLogs()
        {
            // Writing the field rather than the property skips the setter, so no change event
            // fires and the adapter is not called during construction.
            _selectedLogLevelIndex = GetDefaultIceLinkLogLevelIndex();
            LogLevels.AddRange(_iceLinkLogLevels);
        }

        private void InitializeIceGatheringPolicies()
        {
            IceGatheringPolicies.AddRange(_iceGatheringPolicies);
        }

        private void OnConnectButtonClicked()
        {
        }

        private void OnGetConfigurationsButtonClicked()
        {
            // The task is not awaited; the result text is set when the backend call completes.
            GetVoipConfigurationFromBackend().ConfigureAwait(false);
        }

        private async Task GetVoipConfigurationFromBackend()
        {
            var voipConfiguration = await _videoCallBackendService.GetVoipConfigurationAsync(new VoipPayload());

            // A null configuration leaves the text shown earlier unchanged.
            if(voipConfiguration != null)
                GetVideoCallConfigurationsText = voipConfiguration.ToString();
        }

        private IceLinkLogLevel GetIceLinkLogLevel()
        {
            // The enum value is the index plus one: the default index 1, the "Debug" label,
            // becomes IceLinkLogLevel value 2.
            return (IceLinkLogLevel)(_selectedLogLevelIndex + 1);
        }

        private int GetDefaultIceLinkLogLevelIndex()
        {
            return 1; //Default = Debug
        }

        private IceGatheringPolicy GetIceGatheringPolicy()
        {
            // This uses the same offset as the log level: the first entry, "All" at index 0,
            // becomes IceGatheringPolicy value 1.
            return (IceGatheringPolicy)(_selectedIceGatheringPolicyIndex + 1);
        }
    }
}
