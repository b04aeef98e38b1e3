namespace SignalRClient.Contracts
{
    /// <summary>
    /// Plain settings bag with no validation or defaults, so any unset number stays zero. Timeouts
    /// use mixed units: the deadlock timeout is in seconds as a double, while hub connection and
    /// reconnect timeouts are milliseconds as ints, so 2.5 means 2500 ms only for the deadlock
    /// value.
    /// </summary>
    public class SignalRClientSettings
    {
        /// <summary>
        /// Identifier passed to the hub as it stands; this class holds it without checking for null
        /// or empty values.
        /// </summary>
        public string HcpConnexxId { get; set; }

        /// <summary>
        /// PatientAppId is actually the after registration name of the inbuild PatientAppId.
        /// </summary>
        public string PatientAppId { get; set; }

        /// <summary>
        /// Whether or not to enable auto-reconnect if the connection to the hub has been lost
        /// </summary>
        public bool AutoReconnectEnbaled { get; set; }

        /// <summary>
        /// Stated name of the Hub.
        /// </summary>
        public string HubName { get; set; }

        /// <summary>
        /// The URL our .NET WebServer is listening on.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The timeout, in seconds, until the client should detect timeout in an invokation that is
        /// deadlocked by SignalR.
        /// </summary>
        public double HubConnectionDeadlockErrorTimeout { get; set; }

        /// <summary>
        /// The token that should be set, typically some GUID to identify the current connection token.
        /// </summary>
        public string ConnectionToken { get; set; }

        /// <summary>
        /// The RequestId our .NET WebServer is listening on.
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// The timeout(milliseconds) for waiting for hub connection.
        /// </summary>
        public int SignalRHubConnectionTimeout { get; set; }

        /// <summary>
        /// The timeout(milliseconds) for re-establishing connection after having lost it.
        /// </summary>
        public int SignalRReconnectTimeout { get; set; }
    }
}
