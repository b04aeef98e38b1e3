namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    /// <summary>
    /// Battery of a hearing aid, as coded in its configuration (cast from the coded number).
    /// </summary>
    public enum BatteryType
    {
        Unknown,
        Disposable,
        Rechargeable
    }
}
