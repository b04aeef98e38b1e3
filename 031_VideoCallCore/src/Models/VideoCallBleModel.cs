namespace VideoCall.Core.Models
{
    /// <summary>
    /// How the hearing system of the call is paired and which sides it has.
    /// </summary>
    public class VideoCallBleModel
    {
        public PairingType PairingType { get; set; }
        public SideType SideType { get; set; }
    }
}
