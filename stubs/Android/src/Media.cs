// Stand-in for Mono.Android's Android.Media: the audio manager (call state, ringer, output devices and stream
// volumes as settable device state), AudioTrack (keeps the samples written and reports its notification marker
// once playback has been written up to it), audio attributes/format builders and ringtones (record play/stop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5
    }

    public enum Mode
    {
        Normal = 0,
        Ringtone = 1,
        InCall = 2,
        InCommunication = 3
    }

    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2
    }

    [Flags]
    public enum GetDevicesTargets
    {
        Inputs = 1,
        Outputs = 2,
        All = 3
    }

    public enum AudioDeviceType
    {
        Unknown = 0,
        BuiltinEarpiece = 1,
        BuiltinSpeaker = 2,
        WiredHeadset = 3,
        WiredHeadphones = 4,
        BluetoothSco = 7,
        BluetoothA2dp = 8
    }

    [Flags]
    public enum VolumeNotificationFlags
    {
        ShowUi = 1,
        AllowRingerModes = 2,
        PlaySound = 4
    }

    public enum ChannelOut
    {
        Default = 1,
        Mono = 4,
        Stereo = 12
    }

    public enum Encoding
    {
        Default = 1,
        Pcm16bit = 2,
        Pcm8bit = 3,
        PcmFloat = 4
    }

    public enum AudioTrackMode
    {
        Static = 0,
        Stream = 1
    }

    [Flags]
    public enum AudioFlags
    {
        None = 0,
        AudibilityEnforced = 1,
        HwAvSync = 16,
        LowLatency = 256
    }

    public enum AudioUsageKind
    {
        Unknown = 0,
        Media = 1,
        VoiceCommunication = 2,
        Alarm = 4,
        Notification = 5,
        NotificationRingtone = 6
    }

    public enum AudioTrackState
    {
        Uninitialized = 0,
        Initialized = 1,
        NoStaticData = 2
    }

    public enum PlayState
    {
        Stopped = 1,
        Paused = 2,
        Playing = 3
    }

    public enum TrackStatus
    {
        Success = 0,
        Error = -1,
        ErrorBadValue = -2,
        ErrorInvalidOperation = -3
    }

    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4
    }

    public class AudioDeviceInfo : Java.Lang.Object
    {
        /// <summary>Stand-in control: a device of the given type, for <see cref="AudioManager.OutputDevices"/>.</summary>
        public AudioDeviceInfo(AudioDeviceType type)
        {
            Type = type;
        }

        public AudioDeviceType Type { get; }
    }

    public class AudioManager : Java.Lang.Object
    {
        private readonly Dictionary<Stream, int> _max = new Dictionary<Stream, int>
        {
            { Stream.VoiceCall, 5 }, { Stream.System, 7 }, { Stream.Ring, 7 }, { Stream.Music, 15 }, { Stream.Alarm, 7 }, { Stream.Notification, 7 }
        };

        private readonly Dictionary<Stream, int> _volume = new Dictionary<Stream, int>
        {
            { Stream.VoiceCall, 4 }, { Stream.System, 5 }, { Stream.Ring, 5 }, { Stream.Music, 10 }, { Stream.Alarm, 6 }, { Stream.Notification, 5 }
        };

        public Mode Mode { get; set; } = Mode.Normal;
        public RingerMode RingerMode { get; set; } = RingerMode.Normal;
        public bool WiredHeadsetOn { get; set; }

        /// <summary>Stand-in control: the output devices attached (the built-in speaker to begin with).</summary>
        public IList<AudioDeviceInfo> OutputDevices { get; } = new List<AudioDeviceInfo> { new AudioDeviceInfo(AudioDeviceType.BuiltinSpeaker) };

        public AudioDeviceInfo[] GetDevices(GetDevicesTargets flags)
        {
            return (flags & GetDevicesTargets.Outputs) != 0 ? new List<AudioDeviceInfo>(OutputDevices).ToArray() : new AudioDeviceInfo[0];
        }

        public int GetStreamMaxVolume(Stream streamType) => _max[streamType];

        public int GetStreamVolume(Stream streamType) => _volume[streamType];

        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
        {
            _volume[streamType] = Math.Max(0, Math.Min(index, _max[streamType]));
        }
    }

    public class AudioAttributes : Java.Lang.Object
    {
        public AudioFlags Flags { get; private set; }
        public Stream? LegacyStreamType { get; private set; }
        public AudioUsageKind Usage { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly AudioAttributes _attributes = new AudioAttributes();

            public Builder SetFlags(AudioFlags flags)
            {
                _attributes.Flags = flags;
                return this;
            }

            public Builder SetLegacyStreamType(Stream streamType)
            {
                _attributes.LegacyStreamType = streamType;
                return this;
            }

            public Builder SetUsage(AudioUsageKind usage)
            {
                _attributes.Usage = usage;
                return this;
            }

            public AudioAttributes Build() => _attributes;
        }
    }

    public class AudioFormat : Java.Lang.Object
    {
        public Encoding Encoding { get; private set; } = Encoding.Pcm16bit;
        public ChannelOut ChannelMask { get; private set; } = ChannelOut.Mono;
        public int SampleRate { get; private set; } = 44100;

        public class Builder : Java.Lang.Object
        {
            private readonly AudioFormat _format = new AudioFormat();

            public Builder SetEncoding(Encoding encoding)
            {
                _format.Encoding = encoding;
                return this;
            }

            public Builder SetChannelMask(ChannelOut channelMask)
            {
                _format.ChannelMask = channelMask;
                return this;
            }

            public Builder SetSampleRate(int sampleRate)
            {
                _format.SampleRate = sampleRate;
                return this;
            }

            public AudioFormat Build() => _format;
        }
    }

    public class AudioTrack : Java.Lang.Object
    {
        private static readonly List<AudioTrack> AllTracks = new List<AudioTrack>();
        private readonly MemoryStream _written = new MemoryStream();
        private int _markerPosition;
        private bool _markerReported;

        public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode)
            : this(new AudioAttributes.Builder().SetLegacyStreamType(streamType).Build(),
                new AudioFormat.Builder().SetSampleRate(sampleRateInHz).SetChannelMask(channelConfig).SetEncoding(audioFormat).Build(),
                bufferSizeInBytes, mode)
        {
        }

        private AudioTrack(AudioAttributes attributes, AudioFormat format, int bufferSizeInBytes, AudioTrackMode mode)
        {
            Attributes = attributes ?? new AudioAttributes();
            Format = format ?? new AudioFormat();
            BufferSizeInBytes = bufferSizeInBytes;
            Mode = mode;
            State = bufferSizeInBytes > 0 ? (mode == AudioTrackMode.Static ? AudioTrackState.NoStaticData : AudioTrackState.Initialized) : AudioTrackState.Uninitialized;
            lock (AllTracks)
                AllTracks.Add(this);
        }

        /// <summary>Stand-in record: every track created in this process, oldest first.</summary>
        public static IReadOnlyList<AudioTrack> Created
        {
            get { lock (AllTracks) return AllTracks.ToArray(); }
        }

        public AudioAttributes Attributes { get; }
        public AudioFormat Format { get; }
        public int BufferSizeInBytes { get; }
        public AudioTrackMode Mode { get; }
        public AudioTrackState State { get; private set; }
        public PlayState PlayState { get; private set; } = PlayState.Stopped;
        public AudioDeviceInfo PreferredDevice { get; private set; }
        public bool IsReleased { get; private set; }

        /// <summary>Stand-in record: the bytes written to the track.</summary>
        public byte[] WrittenData
        {
            get { lock (_written) return _written.ToArray(); }
        }

        public event EventHandler<MarkerReachedEventArgs> MarkerReached;

        public TrackStatus SetNotificationMarkerPosition(int markerInFrames)
        {
            if (State == AudioTrackState.Uninitialized)
                return TrackStatus.ErrorInvalidOperation;
            _markerPosition = markerInFrames;
            _markerReported = false;
            return TrackStatus.Success;
        }

        public bool SetPreferredDevice(AudioDeviceInfo deviceInfo)
        {
            PreferredDevice = deviceInfo;
            return true;
        }

        public void Play()
        {
            if (State != AudioTrackState.Initialized)
                throw new Java.Lang.IllegalStateException("play() called on uninitialized AudioTrack.");
            PlayState = PlayState.Playing;
            ReportMarkerIfReached();
        }

        public Task<int> WriteAsync(byte[] audioData, int offsetInBytes, int sizeInBytes)
        {
            if (State == AudioTrackState.Uninitialized)
                return Task.FromResult((int)TrackStatus.ErrorInvalidOperation);
            lock (_written)
                _written.Write(audioData, offsetInBytes, sizeInBytes);
            if (Mode == AudioTrackMode.Static)
                State = AudioTrackState.Initialized;
            ReportMarkerIfReached();
            return Task.FromResult(sizeInBytes);
        }

        private int BytesPerFrame()
        {
            var bytesPerSample = Format.Encoding switch
            {
                Encoding.Pcm8bit => 1,
                Encoding.PcmFloat => 4,
                _ => 2
            };
            var channels = Format.ChannelMask == ChannelOut.Stereo ? 2 : 1;
            return bytesPerSample * channels;
        }

        /// <summary>The stand-in plays at once what was written: the marker is reached once that many frames are written and playing.</summary>
        private void ReportMarkerIfReached()
        {
            long frames;
            lock (_written)
                frames = _written.Length / BytesPerFrame();
            if (PlayState != PlayState.Playing || _markerReported || _markerPosition <= 0 || frames < _markerPosition)
                return;
            _markerReported = true;
            MarkerReached?.Invoke(this, new MarkerReachedEventArgs(this));
        }

        public void Stop() => PlayState = PlayState.Stopped;

        public void Release()
        {
            PlayState = PlayState.Stopped;
            State = AudioTrackState.Uninitialized;
            IsReleased = true;
        }

        public class MarkerReachedEventArgs : EventArgs
        {
            public MarkerReachedEventArgs(AudioTrack track)
            {
                Track = track;
            }

            public AudioTrack Track { get; }
        }

        public class Builder : Java.Lang.Object
        {
            private AudioAttributes _attributes;
            private AudioFormat _format;
            private int _bufferSize;
            private AudioTrackMode _mode = AudioTrackMode.Stream;

            public Builder SetAudioAttributes(AudioAttributes attributes)
            {
                _attributes = attributes;
                return this;
            }

            public Builder SetAudioFormat(AudioFormat format)
            {
                _format = format;
                return this;
            }

            public Builder SetBufferSizeInBytes(int bufferSizeInBytes)
            {
                _bufferSize = bufferSizeInBytes;
                return this;
            }

            public Builder SetTransferMode(AudioTrackMode mode)
            {
                _mode = mode;
                return this;
            }

            public AudioTrack Build() => new AudioTrack(_attributes, _format, _bufferSize, _mode);
        }
    }

    public class Ringtone : Java.Lang.Object
    {
        internal Ringtone(Android.Net.Uri uri)
        {
            Uri = uri;
        }

        public Android.Net.Uri Uri { get; }
        public bool IsPlaying { get; private set; }

        public void Play() => IsPlaying = true;
        public void Stop() => IsPlaying = false;
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse(type switch
            {
                RingtoneType.Notification => "content://settings/system/notification_sound",
                RingtoneType.Alarm => "content://settings/system/alarm_alert",
                _ => "content://settings/system/ringtone"
            });
        }

        public static Ringtone GetRingtone(Context context, Android.Net.Uri ringtoneUri) => new Ringtone(ringtoneUri);
    }
}
