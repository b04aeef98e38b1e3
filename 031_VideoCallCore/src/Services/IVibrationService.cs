namespace VideoCall.Core.Services
{
    public interface IVibrationService
    {
        void StartVibration();
        void StopVibration();
    }
}
