using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>What the queue runs: the commands, their lane and the caller's callbacks.</summary>
    public class HiCommandArgs<T>
    {
        public IList<IHiCommand> HiCommands { get; } = new List<IHiCommand>();

        /// <summary>The lane; null runs the commands in the Foreground lane.</summary>
        public HiCommandChannels? ForcedChannel { get; set; }

        public Func<HiCommandIssueArgs, Task<HiCommandIssueResolveArgs>> CommandIssueCallback { get; set; }

        public Action<HiCommandProcessedArgs<T>> CommandProcessedCallback { get; set; }

        public CancellationToken CancellationToken { get; set; }
    }

    /// <summary>Why a command could not be issued to a hearing aid.</summary>
    public class HiCommandIssueArgs
    {
        public IHiCommand HiCommand { get; set; }

        public IBasicHearingAid HearingAid { get; set; }

        public string Details { get; set; }
    }

    /// <summary>
    /// The caller's answer to an issue: a discarded command is reported as processed without
    /// success; otherwise it is queued again and retried.
    /// </summary>
    public class HiCommandIssueResolveArgs
    {
        public bool DiscardCommand { get; set; }
    }

    /// <summary>The outcome of a command on one hearing aid.</summary>
    public class HiCommandProcessedArgs<T>
    {
        public IHiCommand HiCommand { get; set; }

        /// <summary>The hearing aid that answered (member name as the callers spell it).</summary>
        public IBasicHearingAid HeaingAid { get; set; }

        public T CommandResultValue { get; set; }

        public bool CompletionSuccessful { get; set; }

        public bool IsCancelled { get; set; }

        public string Details { get; set; }
    }
}
