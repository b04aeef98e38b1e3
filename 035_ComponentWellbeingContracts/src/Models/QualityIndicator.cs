namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// How far a record rests on logged data; the default value means there is no data behind it.
    /// </summary>
    public enum QualityIndicator
    {
        NoData,
        Valid
    }
}
