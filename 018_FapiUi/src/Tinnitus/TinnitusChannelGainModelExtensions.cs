/*
 * Converts tinnitus channel gains in both directions between a sequence of UI models, one per
 * channel, and the core object that holds gain values keyed by channel. ConvertFromModels turns
 * each model into one ChannelGainValues entry, and ConvertToModels builds one model from each
 * entry.
 */
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;

namespace Fapi.Ui.Tinnitus
{
    /// <summary>
    /// UI layer helpers &amp; the Model extension methods for the gain settings.
    /// </summary>
    public static class TinnitusChannelGainModelExtensions
    {
        /// <summary>
        /// Model to core conversion.
        /// </summary>
        public static TinnitusChannelGain ConvertFromModels(this System.Collections.Generic.IEnumerable<TinnitusChannelGainModel> tinnitusChannelGainModels)
        {
            var tinnitusChannelGain = new TinnitusChannelGain();

            // An empty sequence yields a gain object with no channel entries, while a null
            // sequence makes the foreach throw.
            foreach (var tinnitusChannelGainModel in tinnitusChannelGainModels)
            {
                tinnitusChannelGain.ChannelGainValues.Add(tinnitusChannelGainModel.Channel, tinnitusChannelGainModel.ChannelValue);
            }

            return tinnitusChannelGain;
        }

        /// <summary>
        /// Core type to Model.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<TinnitusChannelGainModel> ConvertToModels(this TinnitusChannelGain tinnitusChannelGain)
        {
            var tinnitusChannelGainModels = new System.Collections.Generic.List<TinnitusChannelGainModel>();

            foreach (var channelGainsValue in tinnitusChannelGain.ChannelGainValues)
            {
                // The channel is passed through the constructor and the value is set afterwards.
                // Models come out in the order ChannelGainValues enumerates them.
                var tinnitusChannelGainModel = new TinnitusChannelGainModel(channelGainsValue.Key)
                {
                    ChannelValue = channelGainsValue.Value
                };

                tinnitusChannelGainModels.Add(tinnitusChannelGainModel);
            }

            // The list is filled before it is returned, so callers get a fixed snapshot instead of
            // a lazy view of the core object's entries.
            return tinnitusChannelGainModels;
        }
    }
}
