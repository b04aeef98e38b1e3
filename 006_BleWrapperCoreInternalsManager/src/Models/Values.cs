namespace BleWrapper.Core.Models
{
    /// <summary>
    /// Side-look / narrow-focus setting.
    /// </summary>
    public enum SlnfInfo : byte
    {
        Off = 0,
        Front = 1,
        Left = 2,
        Back = 3,
        Right = 4
    }

    public enum AudioShoeState
    {
        Unknown = -1,
        NotDetected = 0,
        Detected = 1
    }

    public class AcousticAddress
    {
        public byte Address { get; set; }
    }

    public class Volume
    {
        public byte Position { get; set; }
    }

    public class CrosVolume
    {
        public byte Position { get; set; }
    }

    public class SoundBalance
    {
        public byte Position { get; set; }
    }

    public class TinnitusVolume
    {
        public byte Position { get; set; }
    }

    public class TeleAudiologyBands
    {
        public int GainBand1 { get; set; }
        public int GainBand2 { get; set; }
        public int GainBand3 { get; set; }
        public int GainBand4 { get; set; }
    }

    public class TeleAudiology
    {
        public TeleAudiologyBands Bands { get; set; } = new TeleAudiologyBands();
    }

    public enum MicrophoneState
    {
        Unmute,
        Mute
    }

    public enum NeleState
    {
        Stop,
        Start
    }

    public enum State
    {
        Off,
        On
    }

    public enum BeepInterval : byte
    {
        Off = 0,
        Short = 1,
        Long = 2
    }

    public class BatteryLevel
    {
        public BatteryLevel(int percentage)
        {
            Percentage = percentage;
        }

        public int Percentage { get; }
    }
}
