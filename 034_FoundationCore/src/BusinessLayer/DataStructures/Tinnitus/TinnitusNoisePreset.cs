namespace Foundation.Core.BusinessLayer.DataStructures.Tinnitus
{
    /// <summary>
    /// Noise preset of the tinnitus noiser; the value is the FAPI step.
    /// </summary>
    public enum TinnitusNoisePreset
    {
        Preset1 = 0,
        Preset2 = 1,
        Preset3 = 2,
        Preset4 = 3
    }
}
