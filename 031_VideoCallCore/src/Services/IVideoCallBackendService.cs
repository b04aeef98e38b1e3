using System.Threading.Tasks;
using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallBackendService
    {
        Task<HcpDetails> GetHcpDetailsAsync();
        Task<VoipConfiguration> GetVoipConfigurationAsync(VoipPayload voipPayload);
    }
}
