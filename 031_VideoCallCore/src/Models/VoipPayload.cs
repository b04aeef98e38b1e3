namespace VideoCall.Core.Models
{
    /// <summary>
    /// The payload of a call push notification (JSON: sessionID, callType, ...).
    /// </summary>
    public class VoipPayload
    {
        public string RequestId { get; set; }
        public string CorrelationContext { get; set; }
        public string SessionId { get; set; }
        public CallType CallType { get; set; }
        public CallOrigin Origin { get; set; }
    }
}
