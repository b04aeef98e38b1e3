namespace Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping
{
    /// <summary>
    /// Frequency bands of class-based frequency shaping; None (0) is no band.
    /// </summary>
    public enum ClassBasedFrequencyBands
    {
        None = 0,
        Band1,
        Band2,
        Band3,
        Band4
    }
}
