namespace Foundation.Core.BusinessLayer.DataStructures.Tinnitus
{
    /// <summary>
    /// Ocean-wave setting of the tinnitus noiser; the value is the FAPI step.
    /// </summary>
    public enum TinnitusOceanWaveSetting
    {
        Slow = 0,
        Medium = 1,
        Fast = 2
    }
}
