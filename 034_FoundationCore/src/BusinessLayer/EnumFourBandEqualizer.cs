namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// The four bands of the equalizer, in the order the hearing aid takes them.
    /// </summary>
    public enum EnumFourBandEqualizer
    {
        POWER = 0,
        BASS = 1,
        TREBLE = 2,
        HEAD_ROOM = 3,
        GainBand1 = POWER,
        GainBand2 = BASS,
        GainBand3 = TREBLE,
        GainBand4 = HEAD_ROOM
    }
}
