namespace Foundation.Core.Models
{
    /// <summary>
    /// Baby-boomer mode written to the hearing aid; the value is the FAPI step.
    /// </summary>
    public enum BabyBoomerMode
    {
        Off = 0,
        MaskMode = 1
    }
}
