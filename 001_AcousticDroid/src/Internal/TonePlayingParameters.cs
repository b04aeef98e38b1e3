/*
 * Holds the mutable playing settings that AudioTrackGenerator reads. The constructor and
 * ResetToDefault apply the same defaults, so any edits last until a reset.
 */
using Acoustic.Droid.Contracts;
using Android.Media;

namespace Acoustic.Droid.Internal;

internal class TonePlayingParameters : ITonePlayingParameters
{
    public ChannelOut ChannelOut { get; set; }
    public Encoding Encoding { get; set; }
    public AudioTrackMode AudioTrackMode { get; set; }
    public AudioFlags AudioFlags { get; set; }

    public TonePlayingParameters()
    {
        SetDefaultValues();
    }

    public void ResetToDefault()
    {
        SetDefaultValues();
    }

    private void SetDefaultValues()
    {
        ChannelOut = ChannelOut.Default;
        Encoding = Encoding.Pcm16bit;
        AudioTrackMode = AudioTrackMode.Stream;
        // default(AudioFlags) is zero, meaning no attribute flags are set.
        AudioFlags = default(AudioFlags);
    }
}
