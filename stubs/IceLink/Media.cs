// Stand-in for FM.IceLink's media building blocks (audio config, sinks, echo cancellation) and its
// Android capture sources and playback sink. Starting capture is a licensed operation.
using System;

namespace FM.IceLink
{
    public class AudioConfig
    {
        public AudioConfig(int clockRate, int channelCount)
        {
            ClockRate = clockRate;
            ChannelCount = channelCount;
        }

        public int ClockRate { get; }
        public int ChannelCount { get; }
    }

    public abstract class AudioSink
    {
        protected AudioSink(AudioConfig config)
        {
            Config = config;
        }

        public AudioConfig Config { get; }
    }

    public abstract class AecPipe
    {
        protected AecPipe(AudioConfig config)
        {
            Config = config;
        }

        public AudioConfig Config { get; }
    }

    /// <summary>Echo cancellation: a processor plus the sink the far end's audio is played through.</summary>
    public abstract class AecContext
    {
        protected abstract AecPipe CreateProcessor();

        protected abstract AudioSink CreateOutputMixerSink(AudioConfig config);
    }

    /// <summary>A capture source; Start needs a valid licence.</summary>
    public abstract class MediaSource
    {
        private readonly string _name;

        protected MediaSource(string name)
        {
            _name = name;
        }

        public bool IsStarted { get; private set; }
        public bool Muted { get; set; }

        public Future<object> Start()
        {
            if (!License.Current.IsValid)
            {
                return Promise<object>.RejectNow(License.Refusal($"Starting {_name}"));
            }

            IsStarted = true;
            Log.Write(LogLevel.Info, _name, "Started.");
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> Stop()
        {
            IsStarted = false;
            return Promise<object>.ResolveNow(null);
        }
    }
}

namespace FM.IceLink.AudioProcessing
{
    public class AecProcessor : AecPipe
    {
        public AecProcessor(AudioConfig config, int bufferDelay) : base(config)
        {
            BufferDelay = bufferDelay;
        }

        public int BufferDelay { get; }
    }
}

namespace FM.IceLink.Android
{
    /// <summary>Plays audio through Android's AudioTrack.</summary>
    public class AudioTrackSink : AudioSink
    {
        public AudioTrackSink(AudioConfig config) : base(config)
        {
        }

        /// <summary>Playback buffer delay in ms: 20 ms frames, two buffered.</summary>
        public static int getBufferDelay(AudioConfig config) => 40;
    }

    /// <summary>Captures the microphone through Android's AudioRecord.</summary>
    public class AudioRecordSource : MediaSource
    {
        public AudioRecordSource(AudioConfig config) : base("microphone")
        {
            Config = config;
        }

        public AudioConfig Config { get; }

        /// <summary>Capture buffer delay in ms: one 20 ms frame.</summary>
        public static int getBufferDelay(AudioConfig config) => 20;
    }

    /// <summary>Captures the camera into a preview shown in the given layout.</summary>
    public class CameraSource : MediaSource
    {
        public CameraSource(global::Android.Content.Context context, global::Android.Widget.RelativeLayout preview) : base("camera")
        {
            Context = context;
            Preview = preview;
        }

        public global::Android.Content.Context Context { get; }
        public global::Android.Widget.RelativeLayout Preview { get; }
        public bool Paused { get; private set; }

        public Future<object> Pause()
        {
            Paused = true;
            return Promise<object>.ResolveNow(null);
        }

        public Future<object> Resume()
        {
            Paused = false;
            return Promise<object>.ResolveNow(null);
        }
    }
}
