namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Build of a hearing aid, as coded in its configuration (cast from the coded number).
    /// </summary>
    public enum DeviceType
    {
        Unknown,
        BehindTheEar,
        ReceiverInCanal,
        InTheEar
    }
}
