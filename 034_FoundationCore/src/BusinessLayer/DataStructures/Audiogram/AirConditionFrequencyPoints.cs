namespace Foundation.Core.BusinessLayer.DataStructures.Audiogram
{
    /// <summary>
    /// Audiogram frequencies of the air-conduction thresholds.
    /// </summary>
    public enum AirConditionFrequencyPoints
    {
        Hz250,
        Hz500,
        Hz1000,
        Hz2000,
        Hz3000,
        Hz4000,
        Hz6000,
        Hz8000
    }
}
