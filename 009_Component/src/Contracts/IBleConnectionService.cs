namespace Component.Contracts
{
    /// <summary>
    /// The Bluetooth connection to the hearing system, as the components see it.
    /// </summary>
    public interface IBleConnectionService
    {
        /// <summary>
        /// The observer is told each change of the connection state.
        /// </summary>
        void RegisterConnectionObserver(IConnectionStateObserver observer);
    }
}
