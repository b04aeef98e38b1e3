/*
 * Plays one tone at a time and reports whether it finished. Each call builds a fresh AudioTrack,
 * prefers the built-in speaker, writes the bytes and then waits on the completion source field.
 * The track's end marker completes that field with true, or a timeout based on the tone length
 * completes it with false. A one-slot semaphore serializes calls, so only the call that holds it
 * replaces that field.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acoustic.Core.Internal;
using Acoustic.Core.Internal.Contracts;
using Acoustic.Droid.Internal.Contracts;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Foundation.Core.BusinessLayer.Logger;

namespace Acoustic.Droid.Internal;

internal class CommandPlayer : IAcousticAdapter
{
    private readonly ToneGenerationParameters _toneGenerationParameters;
    private readonly IAudioTrackGenerator _audioTrackGenerator;
    private readonly SemaphoreSlim _acousticSemaphore;
    private readonly AudioManager? _audioManager;
    private TaskCompletionSource<bool> _tonePlayedTaskCompletionSource;

    public CommandPlayer(ToneGenerationParameters toneGenerationParameters, IAudioTrackGenerator audioTrackGenerator)
    {
        _toneGenerationParameters = toneGenerationParameters;
        _audioTrackGenerator = audioTrackGenerator;
        _acousticSemaphore = new SemaphoreSlim(1, 1);
        _audioManager = (AudioManager?)global::Android.App.Application.Context.GetSystemService(Context.AudioService);
    }

    public void PlayTone(byte[] tone)
    {
        // Starts playback and returns without waiting, and the success result is discarded.
        PlayToneAsync(tone, default).ConfigureAwait(false);
    }

    public async Task<bool> PlayToneAsync(byte[] tone, CancellationToken cancellationToken)
    {
        var registration = default(CancellationTokenRegistration);

        // The caller's token cancels only this wait, which throws before the try, so nothing needs
        // releasing; playback itself is bounded by the timeout.
        await _acousticSemaphore.WaitAsync(cancellationToken);
        AudioTrack? audioTrack = null;

        try
        {
            audioTrack = _audioTrackGenerator.GenerateAudioTrack(tone);
            SetSpeakerAsPreferredDevice(audioTrack);
            // The marker position is counted in frames; half the byte length is the frame count
            // for two-byte samples on one channel, so the marker lands at the end of the tone.
            audioTrack.SetNotificationMarkerPosition(tone.Length / 2);
            audioTrack.MarkerReached += OnMarkerReached;

            // This is created before Play and the write so that a marker reached during playback
            // completes this call's source.
            _tonePlayedTaskCompletionSource = new TaskCompletionSource<bool>();
            if (audioTrack.State == AudioTrackState.Initialized)
            {
                audioTrack.Play();
            }

            registration = GetCancellationRegistration(tone);

            await audioTrack.WriteAsync(tone, 0, tone.Length);
            return await _tonePlayedTaskCompletionSource.Task;
        }
        catch (Exception ex)
        {
            Log.Exception(ex);
            return false;
        }
        finally
        {
            if (audioTrack != null)
            {
                audioTrack.MarkerReached -= OnMarkerReached;
                audioTrack.Release();
                audioTrack.Dispose();
            }
            // Cleanup runs alike on success, timeout and exception, so the next queued tone can
            // start.
            _acousticSemaphore.Release();
            await registration.DisposeAsync();
        }
    }

    private CancellationTokenRegistration GetCancellationRegistration(byte[] tone)
    {
        var playingTime = CalculatePlayingTime(tone);
        var cts = new CancellationTokenSource(playingTime);
        return cts.Token.Register(
            () =>
            {
                if (_tonePlayedTaskCompletionSource.Task.IsCompleted)
                {
                    return;
                }

                Log.Error($"ARC Command execution exceeded timeout of {playingTime} ms!");
                // A timeout completes the wait with false, which PlayToneAsync returns.
                _tonePlayedTaskCompletionSource.TrySetResult(false);
            });
    }

    private void SetSpeakerAsPreferredDevice(AudioTrack audioTrack)
    {
        // The device query and preferred device exist from API 23; below it the default routing
        // is kept.
        if ((int)Build.VERSION.SdkInt < 23)
        {
            return;
        }

        var devices = _audioManager.GetDevices(GetDevicesTargets.Outputs);
        if (devices == null)
        {
            return;
        }

        // If no built-in speaker is listed, FirstOrDefault gives null, which Android takes as
        // clearing the preferred device.
        var preferredSpeaker = devices.FirstOrDefault(
            d =>
                d.Type == AudioDeviceType.BuiltinSpeaker);

        audioTrack.SetPreferredDevice(preferredSpeaker);
    }

    private int CalculatePlayingTime(byte[] tone)
    {
        // Dividing by the sample rate and by 2 turns the byte count into seconds for two-byte
        // samples, and 100 ms of slack is added; for example, 88200 bytes at 44100 Hz gives 1.0 s
        // and so 1100 ms.
        var toneLengthSec = (float)tone.Length / _toneGenerationParameters.SampleRate / 2;
        return (int)(toneLengthSec * 1000) + 100;
    }

    private void OnMarkerReached(object? sender, AudioTrack.MarkerReachedEventArgs e)
    {
        try
        {
            // TrySetResult ignores a second completion, so a marker that arrives after the timeout
            // has already set false changes nothing.
            _tonePlayedTaskCompletionSource?.TrySetResult(true);
        }
        catch (Exception ex)
        {
            Log.Exception(ex);
        }
    }
}
