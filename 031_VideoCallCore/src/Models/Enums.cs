using System.Runtime.Serialization;

namespace VideoCall.Core.Models
{
    public enum PreparationStatus
    {
        Success,
        Failed
    }

    /// <summary>
    /// Auto: the call joins its metadata channel itself; ExtendedAuto: the channel is joined ahead,
    /// while the call is prepared.
    /// </summary>
    public enum SignallingType
    {
        Auto,
        ExtendedAuto
    }

    /// <summary>
    /// The push payload names the call type "AUDIO" or "VIDEO".
    /// </summary>
    public enum CallType
    {
        [EnumMember(Value = "AUDIO")]
        Audio,
        [EnumMember(Value = "VIDEO")]
        AudioVideo
    }

    public enum CallState
    {
        Accepted,
        Declined,
        Missed
    }

    public enum CallOrigin
    {
        PushNotification,
        App
    }

    public enum EndCallOrigin
    {
        Patient,
        Hcp
    }

    public enum HiBatteryLevel
    {
        Unknown,
        Normal,
        Low
    }

    public enum PairingType
    {
        None,
        TelecareBle
    }

    public enum SideType
    {
        Left,
        Right,
        Both
    }

    /// <summary>
    /// Starts at 1: the debug screen maps its list index i to (IceLinkLogLevel)(i + 1).
    /// </summary>
    public enum IceLinkLogLevel
    {
        Verbose = 1,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        None
    }

    /// <summary>
    /// Starts at 1: the debug screen maps its list index i to (IceGatheringPolicy)(i + 1).
    /// </summary>
    public enum IceGatheringPolicy
    {
        All = 1,
        NoHosts,
        Relay
    }

    /// <summary>
    /// State of the call's connection to the remote peer.
    /// </summary>
    public enum ConnectionState
    {
        Connecting,
        Connected,
        Disconnecting,
        Closed
    }
}
