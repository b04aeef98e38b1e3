/*
 * Builds an Android AudioTrack sized for the given tone bytes; it may return null.
 */
using Android.Media;

namespace Acoustic.Droid.Internal.Contracts;

internal interface IAudioTrackGenerator
{
    AudioTrack? GenerateAudioTrack(byte[] toneData);
}
