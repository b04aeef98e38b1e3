namespace Component.Contracts.Models
{
    /// <summary>
    /// Information of the connected hearing system.
    /// </summary>
    public class DeviceInformation
    {
        /// <summary>
        /// Firmware version of the hearing instrument, e.g. "10.20.30".
        /// </summary>
        public string HiFirmware { get; set; }
    }
}
