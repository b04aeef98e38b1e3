namespace Fapi.Ui.Tinnitus
{
    /// <summary>
    /// One editable row of a tinnitus channel gain table: the channel and its gain value.
    /// </summary>
    public class TinnitusChannelGainModel
    {
        public TinnitusChannelGainModel(int channel)
        {
            Channel = channel;
        }

        public int Channel { get; }

        public int ChannelValue { get; set; }
    }
}
