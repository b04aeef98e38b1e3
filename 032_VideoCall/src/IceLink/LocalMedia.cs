using Android.Widget;
using FM.IceLink;
using FM.IceLink.Android;

namespace VideoCall.IceLink
{
    /// <summary>
    /// The local side of a call: microphone (with echo cancellation) and, for video calls, the
    /// camera previewed in the call view.
    /// </summary>
    public class LocalMedia
    {
        private static readonly AudioConfig _audioConfig = new AudioConfig(48000, 2);

        private readonly AudioRecordSource _audioSource;
        private readonly CameraSource _videoSource;

        public LocalMedia(RelativeLayout callView, Android.Content.Context context, bool audio, bool video, FM.IceLink.AecContext aecContext)
        {
            AecContext = aecContext;
            _audioSource = audio ? new AudioRecordSource(_audioConfig) : null;
            _videoSource = video ? new CameraSource(context, callView) : null;
        }

        public FM.IceLink.AecContext AecContext { get; }

        public bool AudioMuted
        {
            get => _audioSource?.Muted ?? true;
            set { if (_audioSource != null) _audioSource.Muted = value; }
        }

        public bool VideoMuted
        {
            get => _videoSource?.Muted ?? true;
            set { if (_videoSource != null) _videoSource.Muted = value; }
        }

        /// <summary>
        /// Starts the microphone, then the camera; the first failure rejects the start.
        /// </summary>
        public Future<LocalMedia> Start()
        {
            var audio = _audioSource?.Start() ?? Promise<object>.ResolveNow(null);
            return audio
                .Then(_ => _videoSource?.Start() ?? Promise<object>.ResolveNow(null))
                .Then(_ => (Future<LocalMedia>)Promise<LocalMedia>.ResolveNow(this));
        }

        public Future<LocalMedia> Stop()
        {
            _videoSource?.Stop();
            var audio = _audioSource?.Stop() ?? Promise<object>.ResolveNow(null);
            return audio.Then(_ => (Future<LocalMedia>)Promise<LocalMedia>.ResolveNow(this));
        }

        public Future<object> PauseVideo()
        {
            return _videoSource?.Pause() ?? Promise<object>.ResolveNow(null);
        }

        public Future<object> ResumeVideo()
        {
            return _videoSource?.Resume() ?? Promise<object>.ResolveNow(null);
        }
    }
}
