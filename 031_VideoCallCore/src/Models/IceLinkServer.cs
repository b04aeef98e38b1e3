namespace VideoCall.Core.Models
{
    /// <summary>
    /// A STUN/TURN server of the VOIP configuration.
    /// </summary>
    public class IceLinkServer
    {
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
