using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.Logger.AppCenter;

namespace HearingApp.Services
{
    /// <summary>Tracked events of the components go to App Center.</summary>
    public class DataTrackingService : IDataTrackingService
    {
        private readonly IAppCenterTracker _appCenterTracker;

        public DataTrackingService(IAppCenterTracker appCenterTracker)
        {
            _appCenterTracker = appCenterTracker;
        }

        public Task TrackEvent(DataTrackingEvent dataTrackingEvent)
        {
            _appCenterTracker.TrackEvents(dataTrackingEvent.Name,
                dataTrackingEvent.ToDictionary(p => p.Key, p => p.Value?.ToString()));
            return Task.CompletedTask;
        }
    }
}
