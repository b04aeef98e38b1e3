namespace Acoustic.Core.Models
{
    /// <summary>
    /// Result of the check made before a tone is played: Ok, or the first reason the phone is not fit to play it.
    /// </summary>
    public enum SoundPlayStatus
    {
        Ok,
        ErrorCallInProgress,
        ErrorDeviceDoNotDisturbIsEnabled,
        ErrorHeadsetConnected,
        ErrorDeviceVolumeTooLow,
        ErrorDeviceVolumeTooHigh
    }
}
