namespace Component.ADB2CAuthorization.Model
{
    /// <summary>
    /// No explicit values, so Vibe is 0 and NorriVio is 1 by declaration order.
    /// </summary>
    public enum BrandIdentifier
    {
        Vibe,
        NorriVio
    }
}
