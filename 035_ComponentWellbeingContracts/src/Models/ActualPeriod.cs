namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// The days an actual activity is computed for: today and yesterday (local time, midnight to midnight).
    /// </summary>
    public enum ActualPeriod
    {
        Today,
        Yesterday
    }
}
