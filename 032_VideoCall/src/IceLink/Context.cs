using System;
using Android.Widget;
using FM.IceLink;
using VideoCall.Core.Models;
using SdkIceGatherPolicy = FM.IceLink.IceGatherPolicy;

namespace VideoCall.IceLink
{
    /// <summary>
    /// The one IceLink call of the app: holds the call settings, joins the session's metadata
    /// channel on the signalling (WebSync) server, starts the local media and joins the
    /// conference, and relays peer and metadata events.
    /// </summary>
    public class Context
    {
        private static readonly Lazy<Context> _instance = new Lazy<Context>(() => new Context());
        private static Certificate _certificate;

        private SignallingClient _signallingClient;
        private LocalMedia _localMedia;

        public static Context Instance => _instance.Value;

        public string SessionId { get; set; }
        public string Name { get; set; }
        public string WebSyncServerUrl { get; set; }
        public string DomainName { get; set; }
        public string DomainKey { get; set; }
        public bool EnableAudioReceive { get; set; }
        public bool EnableAudioSend { get; set; }
        public bool EnableVideoReceive { get; set; }
        public bool EnableVideoSend { get; set; }
        public IceServer[] IceServers { get; set; } = new IceServer[0];
        public SignallingType SignallingType { get; set; }
        public IceGatheringPolicy IceGatherPolicy { get; set; } = IceGatheringPolicy.All;

        public event Action<string> PeerJoining;
        public event Action<string> PeerJoined;
        public event Action<string> PeerLeaving;
        public event Action<string> PeerLeft;
        public event EventHandler<MessageReceivedArgs> MessageReceived;

        private Context()
        {
        }

        /// <summary>
        /// The certificate is shared by every call of the app run.
        /// </summary>
        public static void GenerateCertificate()
        {
            _certificate = Certificate.Generate();
        }

        public Future<object> JoinMetadataChannel()
        {
            if (_signallingClient == null)
            {
                _signallingClient = new SignallingClient(WebSyncServerUrl, DomainName, DomainKey, _certificate);
                _signallingClient.PeerJoining += OnPeerJoining;
                _signallingClient.PeerJoined += OnPeerJoined;
                _signallingClient.PeerLeaving += OnPeerLeaving;
                _signallingClient.PeerLeft += OnPeerLeft;
                _signallingClient.MessageReceived += OnMessageReceived;
            }

            return _signallingClient.JoinChannel(SessionId, Name);
        }

        public Future<object> LeaveMetadataChannelAsync()
        {
            var signallingClient = _signallingClient;
            if (signallingClient == null)
            {
                return Promise<object>.ResolveNow(null);
            }

            _signallingClient = null;
            signallingClient.PeerJoining -= OnPeerJoining;
            signallingClient.PeerJoined -= OnPeerJoined;
            signallingClient.PeerLeaving -= OnPeerLeaving;
            signallingClient.PeerLeft -= OnPeerLeft;
            signallingClient.MessageReceived -= OnMessageReceived;
            return signallingClient.LeaveChannel();
        }

        public Future<LocalMedia> StartLocalMedia(RelativeLayout callView, Android.Content.Context context)
        {
            var localMedia = new LocalMedia(callView, context, EnableAudioSend, EnableVideoSend, new AecContext());
            _localMedia = localMedia;
            return localMedia.Start();
        }

        public Future<LocalMedia> StopLocalMedia()
        {
            var localMedia = _localMedia;
            _localMedia = null;
            return localMedia == null ? Promise<LocalMedia>.ResolveNow(null) : localMedia.Stop();
        }

        /// <summary>
        /// With ExtendedAuto signalling the metadata channel was joined while the call was
        /// prepared; otherwise it is joined here first.
        /// </summary>
        public Future<object> JoinAsync()
        {
            var channel = _signallingClient != null && SignallingType == SignallingType.ExtendedAuto
                ? Promise<object>.ResolveNow(null)
                : JoinMetadataChannel();

            return channel.Then(_ => _signallingClient.JoinConference(new ConferenceOptions
            {
                IceServers = IceServers,
                IceGatherPolicy = ToIceGatherPolicy(IceGatherPolicy),
                AudioSend = EnableAudioSend,
                AudioReceive = EnableAudioReceive,
                VideoSend = EnableVideoSend,
                VideoReceive = EnableVideoReceive
            }));
        }

        public Future<object> LeaveCallAsync()
        {
            return _signallingClient == null ? Promise<object>.ResolveNow(null) : _signallingClient.LeaveConference();
        }

        /// <summary>
        /// Mutes or unmutes the microphone; onToggled, when given, gets the new muted state.
        /// </summary>
        public void ToggleAudioMute(Action<bool> onToggled)
        {
            if (_localMedia == null)
            {
                return;
            }

            _localMedia.AudioMuted = !_localMedia.AudioMuted;
            onToggled?.Invoke(_localMedia.AudioMuted);
        }

        public void ToggleVideoMute(Action<bool> onToggled)
        {
            if (_localMedia == null)
            {
                return;
            }

            _localMedia.VideoMuted = !_localMedia.VideoMuted;
            onToggled?.Invoke(_localMedia.VideoMuted);
        }

        public Future<object> PauseLocalVideo()
        {
            return _localMedia == null ? Promise<object>.ResolveNow(null) : _localMedia.PauseVideo();
        }

        public Future<object> ResumeLocalVideo()
        {
            return _localMedia == null ? Promise<object>.ResolveNow(null) : _localMedia.ResumeVideo();
        }

        /// <summary>
        /// Sends a metadata message to the peers of the channel.
        /// </summary>
        public void WriteLine(string key, string value)
        {
            _signallingClient?.Publish(key, value);
        }

        private static SdkIceGatherPolicy ToIceGatherPolicy(IceGatheringPolicy policy)
        {
            switch (policy)
            {
                case IceGatheringPolicy.NoHosts:
                    return SdkIceGatherPolicy.NoHost;
                case IceGatheringPolicy.Relay:
                    return SdkIceGatherPolicy.Relay;
                default:
                    return SdkIceGatherPolicy.All;
            }
        }

        private void OnPeerJoining(string peerName) => PeerJoining?.Invoke(peerName);

        private void OnPeerJoined(string peerName) => PeerJoined?.Invoke(peerName);

        private void OnPeerLeaving(string peerName) => PeerLeaving?.Invoke(peerName);

        private void OnPeerLeft(string peerName) => PeerLeft?.Invoke(peerName);

        private void OnMessageReceived(string key, string value) => MessageReceived?.Invoke(this, new MessageReceivedArgs(key, value));
    }
}
