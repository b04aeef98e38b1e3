/*
 * Runs the device vibrator in a repeating pattern for a ring, marked with ringtone audio usage.
 * The constructor gets the vibrator service once; StartVibration loops until StopVibration cancels
 * it.
 */
using Android.Content;
using Android.Media;
using Android.OS;
using Foundation.Core.BusinessLayer.Configuration;
using VideoCall.Core.Services;

namespace VideoCall.Droid.Services
{
    public class VibrationService : IVibrationService
    {
        private readonly Vibrator _vibrator;
        private readonly AudioAttributes _audioAttributes;
        /// <summary>
        /// Timings in milliseconds: start at once, vibrate 1000, then pause 300.
        /// </summary>
        private readonly long[] pattern =
        {
            0,
            1000,
            300
        };

        public VibrationService()
        {
            Context context = AppData.ApplicationContext;
            _vibrator = (Vibrator)context.GetSystemService(Context.VibratorService);
            _audioAttributes = new AudioAttributes.Builder()
                .SetUsage(AudioUsageKind.NotificationRingtone)
                .Build();
        }

        public void StartVibration()
        {
            // A repeat index of 0 restarts from the first entry, so 1000 on and 300 off continues
            // until Cancel.
            _vibrator.Vibrate(pattern, 0, _audioAttributes);
        }

        public void StopVibration()
        {
            _vibrator.Cancel();
        }
    }
}
