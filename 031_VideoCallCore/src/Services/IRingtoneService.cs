namespace VideoCall.Core.Services
{
    public interface IRingtoneService
    {
        void PlayRingtone(string ringtoneName, string fileType);
        void StopRingtone();
    }
}
