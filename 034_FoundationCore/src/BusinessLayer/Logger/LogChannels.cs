using System;

namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// Channels a log message belongs to.
    /// </summary>
    [Flags]
    public enum LogChannels
    {
        MainTraceChannels = 1,
        Ble = 2
    }
}
