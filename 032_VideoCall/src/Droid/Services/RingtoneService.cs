/*
 * Plays and stops the device's default ringtone through Android's RingtoneManager. The ringtone is
 * looked up once in the constructor, using the application context, and reused for every call.
 */
using System;
using Android.Content;
using Android.Media;
using Foundation.Core.BusinessLayer.Configuration;
using VideoCall.Core.Services;

namespace VideoCall.Droid.Services
{
    public class RingtoneService : IRingtoneService
    {
        private readonly Ringtone _ringtone;

        public RingtoneService()
        {
            Context context = AppData.ApplicationContext;
            Android.Net.Uri notification = RingtoneManager.GetDefaultUri(RingtoneType.Ringtone);
            // Keeping this single instance means StopRingtone stops the same ringtone that
            // PlayRingtone started.
            _ringtone = RingtoneManager.GetRingtone(context, notification);
        }

        public void PlayRingtone(string ringtoneName, string fileType)
        {
            _ringtone.Play();
        }

        public void StopRingtone()
        {
            _ringtone.Stop();
        }
    }
}
