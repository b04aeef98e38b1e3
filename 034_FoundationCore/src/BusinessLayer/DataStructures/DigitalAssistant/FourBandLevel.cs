namespace Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant
{
    /// <summary>
    /// The bands of the four-band level meter.
    /// </summary>
    public enum FourBandLevel
    {
        Unknown,
        Band1,
        Band2,
        Band3,
        Band4
    }
}
