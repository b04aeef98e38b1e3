namespace BleWrapper.Core.Models
{
    /// <summary>
    /// Link state of one hearing aid, or of the whole hearing system.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected
    }

    /// <summary>
    /// Pairing state of one hearing aid with the phone.
    /// </summary>
    public enum BondState
    {
        None,
        Bonding,
        Bonded
    }
}
