using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.Models
{
    /// <summary>
    /// Channel gains of a hearing aid and the offsets mask mode applies to them.
    /// </summary>
    public class MaskModeInformation
    {
        public MaskModeInformation(IList<double> channelGains, IList<double> maskModeGainOffsets)
        {
            ChannelGains = channelGains ?? new List<double>();
            MaskModeGainOffsets = maskModeGainOffsets ?? new List<double>();
        }

        public IList<double> ChannelGains { get; }

        public IList<double> MaskModeGainOffsets { get; }

        /// <summary>
        /// The gain of each channel with its mask mode offset added (no offset: gain unchanged).
        /// </summary>
        public IList<double> CalculateMaskModeChannelGain()
        {
            return ChannelGains
                .Select((gain, i) => i < MaskModeGainOffsets.Count ? gain + MaskModeGainOffsets[i] : gain)
                .ToList();
        }
    }
}
