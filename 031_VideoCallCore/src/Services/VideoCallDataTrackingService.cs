/*
 * Turns call events into DataTrackingEvent records named "Call" and forwards each one to
 * IDataTrackingService. Every public method builds a fresh event from its arguments as key/value
 * entries and passes it through TrackEventData. No state is kept between calls.
 */
using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.Manager;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public class VideoCallDataTrackingService : IVideoCallDataTrackingService
    {
        private readonly IDataTrackingService _dataTrackingService;
        
        public VideoCallDataTrackingService(IDataTrackingService dataTrackingService)
        {
            _dataTrackingService = dataTrackingService;
        }

        public void TrackAudioState(bool isAudioMuted)
        {
            // Audio and video state are tracked as separate events, each holding a single flag.
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "AudioMuted", isAudioMuted }
            };

            TrackEventData(dataTrackingEvent);
        }
        
        public void TrackCallEnded(EndCallOrigin endCallOrigin)
        {
            // CallEnded is always true here; the end origin records how the call ended.
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "CallEnded", true },
                { "EndCallOrigin", endCallOrigin }
            };

            TrackEventData(dataTrackingEvent);
        }
        
        public void TrackCallFailed(string failMessage)
        {
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "CallFailed", failMessage }
            };

            TrackEventData(dataTrackingEvent);
        }

        public void TrackCallPermission(PermissionStatus permissionStatus, string declinedPermission)
        {
            // declinedPermission is stored alongside the overall status, so a single event carries
            // both.
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "CallPermissionsGranted", permissionStatus },
                { "DeclinedPermission", declinedPermission }
            };

            TrackEventData(dataTrackingEvent);
        }

        public void TrackIncomingCall(CallType callType, CallState callState, CallOrigin callOrigin)
        {
            // The call state is recorded under the key UserActionType and the origin under
            // StartCallOrigin, which differs from the EndCallOrigin key used by TrackCallEnded.
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "CallType", callType },
                { "UserActionType", callState },
                { "StartCallOrigin", callOrigin }
            };

            TrackEventData(dataTrackingEvent);
        }
        
        public void TrackVideoState(bool isVideoOff)
        {
            var dataTrackingEvent = new DataTrackingEvent("Call")
            {
                { "VideoOff", isVideoOff }
            };

            TrackEventData(dataTrackingEvent);
        }
        
        private void TrackEventData(DataTrackingEvent dataTrackingEvent)
        {
            // Every public method funnels through here, so this is the only call into
            // IDataTrackingService.
            _dataTrackingService.TrackEvent(dataTrackingEvent);
        }
    }
}
