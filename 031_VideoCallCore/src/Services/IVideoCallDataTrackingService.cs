using Foundation.Core.BusinessLayer.Manager;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallDataTrackingService
    {
        void TrackAudioState(bool isAudioMuted);
        void TrackCallEnded(EndCallOrigin endCallOrigin);
        void TrackCallFailed(string failMessage);
        void TrackCallPermission(PermissionStatus permissionStatus, string declinedPermission);
        void TrackIncomingCall(CallType callType, CallState callState, CallOrigin callOrigin);
        void TrackVideoState(bool isVideoOff);
    }
}
