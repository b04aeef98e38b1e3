namespace Foundation.Core.Models
{
    /// <summary>
    /// State of the baby-boomer feature as the hearing aid reports it.
    /// </summary>
    public enum BabyBoomer
    {
        Unknown = -1,
        Off = 0,
        MaskMode = 1
    }
}
