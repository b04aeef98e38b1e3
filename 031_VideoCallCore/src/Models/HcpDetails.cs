namespace VideoCall.Core.Models
{
    /// <summary>
    /// The hearing-care professional the call is with.
    /// </summary>
    public class HcpDetails
    {
        public string Name { get; set; }
    }
}
