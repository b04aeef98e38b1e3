namespace Component.Wellbeing.Contracts.Models
{
    /// <summary>
    /// The history series, as the history chart's period buttons name them. Each series is a run of
    /// consecutive records ending with the current one: Day = today's morning, afternoon and evening (3),
    /// Week = the last 7 days, Month = the last 4 weeks, Year = the last 12 months.
    /// </summary>
    public enum HistoricPeriod
    {
        Day,
        Week,
        Month,
        Year
    }
}
