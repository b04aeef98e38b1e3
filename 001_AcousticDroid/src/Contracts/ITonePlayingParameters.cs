/*
 * Mutable Android audio settings used when building tone tracks; ResetToDefault restores their
 * defaults.
 */
using Android.Media;

namespace Acoustic.Droid.Contracts;

public interface ITonePlayingParameters
{
    ChannelOut ChannelOut { get; set; }
    Encoding Encoding { get; set; }
    AudioTrackMode AudioTrackMode { get; set; }
    AudioFlags AudioFlags { get; set; }

    void ResetToDefault();
}
