using System;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IIceLinkAdapter
    {
        event EventHandler<ConnectionState> ConnectionStateChanged;
        event EventHandler<MessageReceivedArgs> MessageReceived;

        void JoinMetadataChannel(CallArgs callArgs);
        void LeaveMetadataChannel();
        void JoinCall(CallArgs callArgs);
        void LeaveCall();
        void ToggleAudioMute();
        void ToggleVideoMute();
        void PauseLocalMedia();
        void ResumeLocalMedia();
        void ActivateIceLinkLogs(IceLinkLogLevel logLevel);
        void DeactivateIceLinkLogs();
        void SetSignallingType(SignallingType signallingType);
        void SetIceGatheringPolicy(IceGatheringPolicy policy);
        void SendMetadata(string messageKey, string messageValue);
    }
}
