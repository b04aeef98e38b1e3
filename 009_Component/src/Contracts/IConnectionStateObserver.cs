using Component.Contracts.Models;

namespace Component.Contracts
{
    public interface IConnectionStateObserver
    {
        void ConnectionStateChanged(HearingSystemCommunicationState connectionState);
    }
}
