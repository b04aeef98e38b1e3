using VideoCall.Core.Models;

namespace VideoCall.Core.Services
{
    public interface IVideoCallConfigurationService
    {
        VideoCallConfiguration VideoCallConfiguration { get; }
    }
}
