using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.Tinnitus
{
    /// <summary>
    /// Gain of the tinnitus noiser per channel.
    /// </summary>
    public class TinnitusChannelGain
    {
        public IDictionary<int, int> ChannelGainValues { get; set; } = new Dictionary<int, int>();
    }
}
