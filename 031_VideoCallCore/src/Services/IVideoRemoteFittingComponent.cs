using System;

namespace VideoCall.Core.Services
{
    public interface IVideoRemoteFittingComponent
    {
        Guid ConnexxId { get; set; }
        bool IsFittingSessionInProcess { get; set; }

        event EventHandler<bool> OnRemoteFittingEvent;
        event EventHandler<bool> OnCxxConfirmationRequest;

        void ClearSession();
        void RemoteFittingStarted();
        void RemoteFittingEnded();
        void ShowHideFittingBanner(bool isBannerVisible);
    }
}
