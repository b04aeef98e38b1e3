namespace Component.Contracts.Models
{
    /// <summary>
    /// The state of the link to the hearing system.
    /// </summary>
    public enum HearingSystemCommunicationState
    {
        NotInitialized,
        Connected,
        Disconnected
    }
}
