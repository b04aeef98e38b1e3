using System;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;

namespace HearingApp.Services
{
    /// <summary>
    /// A hearing-system feature is available while the selected hearing system is connected; its
    /// status follows the connection.
    /// </summary>
    public class HearingSystemFeatureService : IHearingSystemFeatureService
    {
        private readonly IBleConnectionService _bleConnectionService;

        public HearingSystemFeatureService(IBleConnectionService bleConnectionService)
        {
            _bleConnectionService = bleConnectionService;
        }

        public Task<IHearingSystemFeature> GetHearingSystemFeature(string name)
        {
            var feature = new HearingSystemFeature();
            _bleConnectionService.RegisterConnectionObserver(feature);
            return Task.FromResult<IHearingSystemFeature>(feature);
        }

        private class HearingSystemFeature : IHearingSystemFeature, IConnectionStateObserver
        {
            public FeatureStatus Status { get; private set; } = FeatureStatus.NotAvailable;

            public event EventHandler<FeatureStatusChangedEventArgs> StatusChanged;

            public void ConnectionStateChanged(HearingSystemCommunicationState connectionState)
            {
                var status = connectionState == HearingSystemCommunicationState.Connected ? FeatureStatus.Available : FeatureStatus.NotAvailable;
                if (status != Status)
                {
                    Status = status;
                    StatusChanged?.Invoke(this, new FeatureStatusChangedEventArgs(status));
                }
            }
        }
    }
}
