namespace Component.Contracts.Models
{
    /// <summary>
    /// Whether a hearing system feature can be used.
    /// </summary>
    public enum FeatureStatus
    {
        NotAvailable,
        Available
    }
}
