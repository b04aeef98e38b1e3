using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    public interface IHiCommandQueue
    {
        /// <summary>Queues the commands in their lane; the callbacks report each hearing aid's outcome.</summary>
        void EnqueueHiCommand(HiCommandArgs<object> hiCommandArgs);

        /// <summary>The lanes in priority order (pause/resume per lane).</summary>
        IReadOnlyList<Channel> Channels { get; }

        /// <summary>Minimum time between two LowPrioTimed commands, in milliseconds.</summary>
        int LowPrioTimedIntervalMs { get; set; }
    }
}
