using System.Threading.Tasks;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallChannelPreparationService
    {
        Task StartJoinMetadataChannelAsync(CallArgs callArgs);
        Task<PreparationStatus> GetJoinMetadataChannelResultAsync();
        void StopJoinMetadataChannel();
        void CleanupMetadataChannel();
    }
}
