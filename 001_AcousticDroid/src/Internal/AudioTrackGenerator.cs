/*
 * Builds an Android AudioTrack for one tone's bytes by combining the shared playing parameters,
 * the sample rate from the tone generation parameters and the output stream chosen on the sound
 * play manager. Devices below API 23 use the legacy constructor, and newer ones use the attribute,
 * format and track builders. CommandPlayer calls this once per tone and releases the track it gets
 * back.
 */
using Acoustic.Core.Contracts;
using Acoustic.Core.Internal;
using Acoustic.Droid.Contracts;
using Acoustic.Droid.Internal.Contracts;
using Android.Media;
using Android.OS;

namespace Acoustic.Droid.Internal;

internal class AudioTrackGenerator : IAudioTrackGenerator
{
    private readonly ITonePlayingParameters _tonePlayingParameters;
    private readonly ToneGenerationParameters _toneGenerationParameters;
    private readonly ISoundPlayManager _soundPlayManager;

    public AudioTrackGenerator(ITonePlayingParameters tonePlayingParameters, ToneGenerationParameters toneGenerationParameters, ISoundPlayManager soundPlayManager)
    {
        _tonePlayingParameters = tonePlayingParameters;
        _toneGenerationParameters = toneGenerationParameters;
        _soundPlayManager = soundPlayManager;
    }

    public AudioTrack? GenerateAudioTrack(byte[] toneData)
    {
        AudioTrack? audioTrack;
        if ((int)Build.VERSION.SdkInt < 23)
        {
            // The buffer size is the tone's byte length, so the whole tone fits in one buffer.
            audioTrack = new AudioTrack(
                GetStream(),
                _toneGenerationParameters.SampleRate,
                _tonePlayingParameters.ChannelOut,
                _tonePlayingParameters.Encoding,
                toneData.Length,
                _tonePlayingParameters.AudioTrackMode);
        }
        else
        {
            // Each builder step uses ?., so a null from any step makes the returned track null
            // instead of throwing here.
            var audioAttributes = new AudioAttributes.Builder()
                ?.SetFlags(_tonePlayingParameters.AudioFlags)
                ?.SetLegacyStreamType(GetStream())
                ?.Build();

            var format = new AudioFormat.Builder()
                ?.SetEncoding(_tonePlayingParameters.Encoding)
                ?.SetChannelMask(_tonePlayingParameters.ChannelOut)
                ?.SetSampleRate(_toneGenerationParameters.SampleRate)
                ?.Build();

            audioTrack = new AudioTrack.Builder()
                ?.SetAudioAttributes(audioAttributes)
                ?.SetBufferSizeInBytes(toneData.Length)
                ?.SetAudioFormat(format)
                ?.SetTransferMode(_tonePlayingParameters.AudioTrackMode)
                ?.Build();
        }

        return audioTrack;
    }

    /// <summary>
    /// Maps the configured OutputStream back to an Android stream: VoiceCall plays on Ring, and
    /// every other value plays on Music.
    /// </summary>
    private Stream GetStream()
    {
        var stream = _soundPlayManager.GetDeviceStream();

        if (stream == Core.Models.OutputStream.VoiceCall)
        {
            return Stream.Ring;
        }

        return Stream.Music;
    }
}
