namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Acoustic class of class-based frequency shaping.
    /// </summary>
    public enum CbfsClass
    {
        None,
        Relax,
        Car,
        Music,
        Challenging,
        NoiseShield
    }
}
