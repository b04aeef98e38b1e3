using System.Threading.Tasks;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallDataPreparationService
    {
        Task StartPrepareVideoCallAsync(string payload);
        void StopPrepareVideoCall();
        Task<PreparationStatus> GetPrepareVideoCallResultAsync();
        CallArgs PrepareJoinCallArguments(CallArgs callArgs);
        Task<HcpDetails> PrepareHcpDetailsAsync();
        void CleanupVideoCallDataPreparation();
        VoipPayload PrepareVoipPayload(string payload);
    }
}
