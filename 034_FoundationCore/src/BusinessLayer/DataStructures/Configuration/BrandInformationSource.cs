namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Where the brand information of a hearing aid was read from.
    /// </summary>
    public enum BrandInformationSource
    {
        QrCode,
        Device
    }
}
