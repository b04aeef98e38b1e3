using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant
{
    /// <summary>
    /// Current level of each band of the four-band level meter.
    /// </summary>
    public class FourBandLevelMeter
    {
        public IDictionary<FourBandLevel, int> FourBandLevels { get; set; } = new Dictionary<FourBandLevel, int>();
    }
}
