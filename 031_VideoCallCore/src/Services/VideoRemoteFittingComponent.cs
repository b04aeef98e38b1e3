/*
 * Holds remote fitting session state and relays fitting start, fitting end and banner visibility
 * to subscribers as boolean events. None of the event methods change ConnexxId or
 * IsFittingSessionInProcess.
 */
using System;

namespace VideoCall.Core.Services
{
    public class VideoRemoteFittingComponent : IVideoRemoteFittingComponent
    {
        public VideoRemoteFittingComponent()
        {
            // Starts from the same cleared state that ClearSession sets: an empty Guid and no
            // session in process.
            ClearSession();
        }

        public void ClearSession()
        {
            ConnexxId = Guid.Empty;
            IsFittingSessionInProcess = false;
        }

        public Guid ConnexxId { get; set; }
        public bool IsFittingSessionInProcess { get; set; }

        public event EventHandler<bool> OnRemoteFittingEvent;
        public event EventHandler<bool> OnCxxConfirmationRequest;

        public void RemoteFittingStarted()
        {
            OnRemoteFittingEvent?.Invoke(this, true);
        }

        public void RemoteFittingEnded()
        {
            OnRemoteFittingEvent?.Invoke(this, false);
        }

        public void ShowHideFittingBanner(bool isBannerVisible)
        {
            OnCxxConfirmationRequest?.Invoke(this, isBannerVisible);
        }
    }
}
