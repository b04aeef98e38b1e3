namespace VideoCall.Core.Models
{
    /// <summary>
    /// Settings read from the embedded VideoCallConfiguration.Json.
    /// </summary>
    public class VideoCallConfiguration
    {
        public string HttpContentType { get; set; }
        public int HttpRequestTimeoutInMiliSeconds { get; set; }
        public string VideoCallEndpointUrl { get; set; }
        public int HiLowBatteryThresholdInPercentage { get; set; }
        public SignallingType SignallingType { get; set; }
        public int CallChannelPreparationTimeoutInMilliSeconds { get; set; }
        public int CallPreparationTimeoutInMilliSeconds { get; set; }
    }
}
