using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    /// <summary>
    /// Analytics: records one event with its properties.
    /// </summary>
    public interface IDataTrackingService
    {
        Task TrackEvent(DataTrackingEvent dataTrackingEvent);
    }
}
