namespace VideoCall.Core.Services
{
    public interface IAudioService
    {
        void InitializeAudioSession();
        void TerminateAudioSession();
    }
}
