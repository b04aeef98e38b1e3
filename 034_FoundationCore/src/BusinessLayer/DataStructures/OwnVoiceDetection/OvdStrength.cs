namespace Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection
{
    /// <summary>
    /// Own-voice detection strength; 1-based, the FAPI step is the value minus one.
    /// </summary>
    public enum OvdStrength
    {
        Low = 1,
        Medium = 2,
        High = 3
    }
}
