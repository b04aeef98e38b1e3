using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.Audiogram
{
    /// <summary>
    /// Air-conduction thresholds of the audiogram, per frequency.
    /// </summary>
    public class AudiogramAirCondition
    {
        public IDictionary<AirConditionFrequencyPoints, int> AirConditioningValues { get; set; } = new Dictionary<AirConditionFrequencyPoints, int>();
    }
}
