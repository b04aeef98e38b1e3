namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Lanes of the HiCommand queue, in priority order: a command waiting in an earlier lane runs
    /// before any command of a later one. LowPrioTimed commands run at most once per interval.
    /// </summary>
    public enum HiCommandChannels
    {
        HighPrio,
        Foreground,
        Info,
        DataLogging,
        LowPrioTimed
    }
}
