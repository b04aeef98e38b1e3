namespace Foundation.Core.BusinessLayer
{
    /// <summary>
    /// Send interval of the radio keep-alive; the value is the FAPI step.
    /// </summary>
    public enum RfKeepAlive
    {
        Off = 0,
        Short = 1,
        Medium = 2,
        Long = 3
    }
}
