using Foundation.Core.BusinessLayer.Locator;
using VideoCall.Core.Services;
using VideoCall.Droid.Services;

namespace VideoCall.Droid
{
    /// <summary>
    /// Registers the Android ringtone, vibration and audio-session services of the call.
    /// </summary>
    public class VideoCallDroidBootstrapper
    {
        public void RegisterVideoCallDroidClasses(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterSingleton<IRingtoneService, RingtoneService>();
            serviceCollection.RegisterSingleton<IVibrationService, VibrationService>();
            serviceCollection.Register<IAudioService, NullAudioService>();
        }
    }
}
