namespace VideoCall.Core.Models
{
    public class CorrelationContext
    {
        public string RequestId { get; set; }
        public string SessionContext { get; set; }
    }
}
