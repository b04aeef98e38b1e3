/*
 * Tracks which Android stream tones use and checks whether the device is in a state to play them.
 * The Stream property is Music unless SetDeviceStream changes it, and it is shared by the volume
 * getters, the setter and GetDeviceStream, which AudioTrackGenerator reads when building tracks.
 * GetPlayStatus runs its checks in a fixed order and returns the first failure, so a call in
 * progress is reported even when the volume is also out of range.
 */
using System;
using System.Linq;
using Acoustic.Core.Contracts;
using Acoustic.Core.Models;
using Acoustic.Droid.Contracts;
using Android.Media;
using Android.OS;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Logger;

namespace Acoustic.Droid.Internal;

internal class SoundPlayManager : ISoundPlayManager, IDeviceVolumeManager
{
    private readonly AudioManager? _audioManager;
    internal Stream Stream { get; set; }

    public SoundPlayManager()
    {
        _audioManager = (AudioManager?)((dynamic)AppData.ApplicationContext).GetSystemService(global::Android.App.Application.AudioService);
        Stream = Stream.Music;
    }

    public SoundPlayStatus GetPlayStatus()
    {
        if (IsCallInProgress())
        {
            return SoundPlayStatus.ErrorCallInProgress;
        }

        if (IsDoNotDisturbEnabled())
        {
            return SoundPlayStatus.ErrorDeviceDoNotDisturbIsEnabled;
        }

        if (IsHeadsetConnected())
        {
            return SoundPlayStatus.ErrorHeadsetConnected;
        }

        if (IsVolumeTooLow())
        {
            return SoundPlayStatus.ErrorDeviceVolumeTooLow;
        }

        if (IsVolumeTooHigh())
        {
            return SoundPlayStatus.ErrorDeviceVolumeTooHigh;
        }

        return SoundPlayStatus.Ok;
    }

    public void SetDeviceStream(OutputStream outputStream)
    {
        switch (outputStream)
        {
            // Media and Default both map to Music, so a Default set earlier reads back as Media.
            case OutputStream.Media:
            case OutputStream.Default:
                Stream = Stream.Music;
                break;
            case OutputStream.VoiceCall:
                Stream = Stream.Ring;
                break;
            // Unknown values are logged, and the previous stream is kept.
            default:
                Log.Error($"Unknown device stream cannot be set: {outputStream}");
                break;
        }
    }

    public OutputStream GetDeviceStream()
    {
        switch (Stream)
        {
            case Stream.Music:
                return OutputStream.Media;
            case Stream.Ring:
                return OutputStream.VoiceCall;
            default:
                Log.Error($"Unknown device stream cannot be parsed: {Stream}");
                break;
        }

        // This is reached only for an unrecognised stream, which falls back to Media.
        return OutputStream.Media;
    }

    internal bool IsCallInProgress()
    {
        return _audioManager.Mode == Mode.InCall;
    }

    internal bool IsDoNotDisturbEnabled()
    {
        if ((int)Build.VERSION.SdkInt < 23)
        {
            return _audioManager.RingerMode == RingerMode.Silent;
        }

        // From API 23, any interruption filter other than All counts as Do Not Disturb, as does a
        // silent ringer.
        return !NoNotificationsAreSuppressed() ||
               _audioManager.RingerMode == RingerMode.Silent;
    }

    private static bool NoNotificationsAreSuppressed()
    {
        var notificationManager = (global::Android.App.NotificationManager)((dynamic)AppData.ApplicationContext).GetSystemService(global::Android.Content.Context.NotificationService);
        var interruptions = notificationManager.CurrentInterruptionFilter;
        return interruptions == global::Android.App.InterruptionFilter.All;
    }

    internal bool IsHeadsetConnected()
    {
        if ((int)Build.VERSION.SdkInt < 23)
        {
            return _audioManager.WiredHeadsetOn;
        }

        var audioDevices = _audioManager.GetDevices(GetDevicesTargets.Outputs);

        // Only wired headphones or headsets count, and a null device list means no headset.
        return audioDevices != null && audioDevices.Any(device => device.Type == AudioDeviceType.WiredHeadphones ||
                                                                  device.Type == AudioDeviceType.WiredHeadset);
    }

    internal bool IsVolumeTooLow()
    {
        // This uses integer halving: with a maximum of 10, levels below 5 are too low.
        return GetDeviceCurrentVolume() < GetDeviceMaxVolume() / 2;
    }

    internal bool IsVolumeTooHigh()
    {
        // With a maximum of 10, 0.9 times it is 9, so only level 10 is too high, and levels 5 to 9
        // pass both checks.
        return GetDeviceCurrentVolume() > Convert.ToInt32(0.9 * GetDeviceMaxVolume());
    }

    public int GetDeviceMaxVolume()
    {
        return _audioManager.GetStreamMaxVolume(Stream);
    }

    void IDeviceVolumeManager.SetVolume(int volumeLevel)
    {
        SetVolume(volumeLevel);
    }

    public int GetDeviceCurrentVolume()
    {
        return _audioManager.GetStreamVolume(Stream);
    }

    public void SetVolume(int volume)
    {
        // The level is applied to the current Stream with no notification flags.
        _audioManager.SetStreamVolume(Stream, volume, default(VolumeNotificationFlags));
    }
}
