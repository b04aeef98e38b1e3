/*
 * Wraps a shared IceLink call context behind IIceLinkAdapter and drives its call steps: joining
 * the metadata channel, then starting local media and joining the conference, and later leaving
 * and stopping media. The context is configured from CallArgs before each join. The adapter
 * subscribes to the context's peer and message events and turns them into ConnectionStateChanged
 * and MessageReceived events for callers. It also switches the IceLink log provider on and off.
 */
using System;
using Android.Widget;
using FM.IceLink;
using VideoCall.Core.Models;
using VideoCall.Core.Services;
using VideoCall.IceLink;

namespace VideoCall.Services
{
    public class IceLinkAdapter : IIceLinkAdapter
    {
        private readonly Context _context;
        private readonly IIceLinkLicenseManager _iceLinkLicenseManager;
        private readonly IVideoCallLogger _videoCallLogger;
        private readonly LogProvider _iceLinkLogProvider;

        public event EventHandler<ConnectionState> ConnectionStateChanged;
        public event EventHandler<MessageReceivedArgs> MessageReceived;

        public IceLinkAdapter(IIceLinkLicenseManager iceLinkLicenseManager, IVideoCallLogger videoCallLogger, LogProvider iceLinkLogProvider)
        {
            // The adapter subscribes to the process-wide Context.Instance, so every adapter
            // instance reacts to the same context's events.
            _context = Context.Instance;
            _context.PeerJoining += OnPeerJoining;
            _context.PeerJoined += OnPeerJoined;
            _context.PeerLeaving += OnPeerLeaving;
            _context.PeerLeft += OnPeerLeft;
            _context.MessageReceived += OnMessageReceived;

            _iceLinkLicenseManager = iceLinkLicenseManager;
            _videoCallLogger = videoCallLogger;
            _iceLinkLogProvider = iceLinkLogProvider;

            // The license is set at construction, so later calls to JoinMetadataChannel can check
            // IsLicenseValid.
            _iceLinkLicenseManager.ValidateLicense();
        }

        public void JoinMetadataChannel(CallArgs callArgs)
        {
            _videoCallLogger.Message("JoinMetadataChannel START");

              // With no valid license the method returns without joining and without logging END.
              if (!_iceLinkLicenseManager.IsLicenseValid)
              {
                  return;
              }

            // The certificate is generated before the context is configured and the channel
            // joined.
            Context.GenerateCertificate();
            AddCallArguments(callArgs);

            // WaitForResult blocks the caller until the metadata channel join completes.
            _context.JoinMetadataChannel().WaitForResult();

            _videoCallLogger.Message("JoinMetadataChannel END");
        }

        public void LeaveMetadataChannel()
        {
            _videoCallLogger.Message("LeaveMetadataChannel");
            // The returned operation is not waited on, so the channel may still be closing when
            // this method returns.
            _context.LeaveMetadataChannelAsync();
        }

        public void JoinCall(CallArgs callArgs)
        {
            AddCallArguments(callArgs);
            _videoCallLogger.Message("Start LocalMedia START");

            // CallView and Context must really be a RelativeLayout and an Android Context, or
            // these casts throw InvalidCastException before any media starts.
            _context.StartLocalMedia((RelativeLayout)callArgs.CallView, (Android.Content.Context)callArgs.Context)
                .Then(delegate(LocalMedia o)
                {
                    _videoCallLogger.Message("Start local media END");

                    // create and join conference with local audio/video
                    _videoCallLogger.Message("Join conference START");
                    // The conference is joined only after local media has started, because this
                    // join runs inside the success handler.
                    return _context.JoinAsync().Then(delegate (object _)
                    {
                        _videoCallLogger.Message("Join conference END");
                    });
                }, delegate (Exception ex)
                {
                    _videoCallLogger.Error("Local media could not be started.");
                    _videoCallLogger.Exception(ex, "Exception occurred");
                    ConnectionStateChanged?.Invoke(this, ConnectionState.Closed);
                }).Fail(delegate (Exception ex)
                {
                    _videoCallLogger.Error("Could not join conference");
                    _videoCallLogger.Exception(ex, "Exception occurred");
                    ConnectionStateChanged?.Invoke(this, ConnectionState.Closed);
                });
        }

        private void AddCallArguments(CallArgs callArgs)
        {
            _context.SessionId = callArgs.SessionId;
            _context.Name = callArgs.Name;

            _context.WebSyncServerUrl = callArgs.WebSyncUrl;
            _context.DomainName = callArgs.DomainName;
            _context.DomainKey = callArgs.DomainKey;

            // Audio is always enabled in both directions, whatever the call type.
            _context.EnableAudioReceive = true;
            _context.EnableAudioSend = true;

            // Video is sent and received only for CallType.AudioVideo; every other call type turns
            // both video directions off.
            if(CallType.AudioVideo == callArgs.CallType)
            {
                _context.EnableVideoReceive = true;
                _context.EnableVideoSend = true;
            }
            else
            {
                _context.EnableVideoReceive = false;
                _context.EnableVideoSend = false;
            }

            var count = callArgs.IceLinkServers.Count;
            var iceServers = new IceServer[count];

            // Each server keeps its position, so a list of two servers gives a two-element
            // IceServer array in the same order, and an empty list gives an empty array.
            for (var i = 0; i < count; i++)
            {
                var iceLinkServer = callArgs.IceLinkServers[i];
                var iceServer = new IceServer(iceLinkServer.Url, iceLinkServer.Username, iceLinkServer.Password);
                iceServers[i] = iceServer;
            }

            _context.IceServers = iceServers;
        }

        public void LeaveCall()
        {
            _videoCallLogger.Message("Leave call START");

            // Leaving the conference and stopping local media are both started here without
            // waiting for each other, so their END messages can be logged in either order.
            _context.LeaveCallAsync().Then(delegate (object o)
            {
                _videoCallLogger.Message("Leave call END");
            }).Fail(delegate (Exception ex)
            {
                _videoCallLogger.Error("Failed to leave the conference");
                _videoCallLogger.Exception(ex, "Exception occurred");
            });

            _videoCallLogger.Message("Stop local media START");

            _context.StopLocalMedia()
                .Then(delegate (LocalMedia o)
                {
                    _videoCallLogger.Message("Stop local media END");
                }).Fail(delegate (Exception ex)
                {
                    _videoCallLogger.Error("Failed to stop local media");
                    _videoCallLogger.Exception(ex, "Exception occurred");
                });
        }

        /// <summary>
        /// The four peer handlers ignore the peer name and map join and leave progress to
        /// ConnectionState values: joining to Connecting, joined to Connected, leaving to
        /// Disconnecting and left to Closed.
        /// </summary>
        private void OnPeerJoining(string peerName)
        {
            _videoCallLogger.Message("Peer joining the conference");
            ConnectionStateChanged?.Invoke(this, ConnectionState.Connecting);
        }

        private void OnPeerJoined(string peerName)
        {
            _videoCallLogger.Message("Peer joined the conference");
            ConnectionStateChanged?.Invoke(this, ConnectionState.Connected);
        }

        private void OnPeerLeaving(string peerName)
        {
            _videoCallLogger.Message("Peer leaving the conference");
            ConnectionStateChanged?.Invoke(this, ConnectionState.Disconnecting);
        }

        private void OnPeerLeft(string peerName)
        {
            _videoCallLogger.Message("Peer left the conference");
            ConnectionStateChanged?.Invoke(this, ConnectionState.Closed);
        }

        private void OnMessageReceived(object sender, MessageReceivedArgs args)
        {
            _videoCallLogger.Message($"Message received. {args.Key} : {args.Value}");
            // The original sender is passed on, not this adapter.
            MessageReceived?.Invoke(sender, args);
        }

        public void ToggleAudioMute()
        {
            _context.ToggleAudioMute(null);
        }

        public void ToggleVideoMute()
        {
            _context.ToggleVideoMute(null);
        }

        public void PauseLocalMedia()
        {
            // Only the local video is paused, and the call blocks until the pause completes;
            // ResumeLocalMedia blocks the same way.
            _context.PauseLocalVideo().WaitForResult();
        }

        public void ResumeLocalMedia()
        {
            _context.ResumeLocalVideo().WaitForResult();
        }

        public void ActivateIceLinkLogs(IceLinkLogLevel logLevel)
        {
            // Unregistering first means calling this twice does not register the same provider
            // twice.
            DeactivateIceLinkLogs();
            // The cast maps by numeric value, so IceLinkLogLevel members must match LogLevel
            // values number for number.
            _iceLinkLogProvider.Level = (LogLevel)logLevel;
            Log.RegisterProvider(_iceLinkLogProvider);
        }

        public void DeactivateIceLinkLogs()
        {
            Log.UnregisterProvider(_iceLinkLogProvider);
        }

        public void SetSignallingType(SignallingType signallingType)
        {
            _context.SignallingType = signallingType;
        }

        public void SetIceGatheringPolicy(IceGatheringPolicy policy)
        {
            _context.IceGatherPolicy = policy;
        } 
        
        public void SendMetadata(string messageKey, string messageValue)
        {
            // Metadata is written as a key and value pair; a receiving peer gets it through
            // OnMessageReceived as args.Key and args.Value.
            _context.WriteLine(messageKey, messageValue);
        }
    }
}
