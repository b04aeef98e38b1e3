using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;

namespace HearingApp.Services
{
    /// <summary>
    /// A hearing-system feature is available while the selected hearing system is connected; its
    /// status follows the connection. One feature a name.
    /// </summary>
    public class HearingSystemFeatureService : IHearingSystemFeatureService
    {
        private readonly IBleConnectionService _bleConnectionService;
        private readonly Dictionary<string, HearingSystemFeature> _features = new Dictionary<string, HearingSystemFeature>();

        public HearingSystemFeatureService(IBleConnectionService bleConnectionService)
        {
            _bleConnectionService = bleConnectionService;
        }

        public Task<IHearingSystemFeature> GetHearingSystemFeature(string name)
        {
            HearingSystemFeature feature;
            lock (_features)
            {
                if (!_features.TryGetValue(name, out feature))
                {
                    _features[name] = feature = new HearingSystemFeature();
                    feature.ConnectionStateChanged(((BleConnectionService)_bleConnectionService).State);
                    _bleConnectionService.RegisterConnectionObserver(feature);
                }
            }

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
