using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.DataStructures.ChannelGain
{
    public class GainValueCollection
    {
        public IList<GainValue> GainValues { get; set; } = new List<GainValue>();
    }
}
