using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>
    /// Runs queued HiCommands one at a time: the first waiting command of the highest-priority lane
    /// that is not paused, on each of its hearing aids, through the execution registered for it.
    /// </summary>
    public class HiCommandQueue : IHiCommandQueue
    {
        /// <summary>Delay before a command whose issue was not discarded is tried again.</summary>
        private static readonly TimeSpan RetryDelay = TimeSpan.FromMilliseconds(500);

        private readonly IHiCommandExecutionManager _executionManager;
        private readonly Dictionary<HiCommandChannels, Queue<HiCommandArgs<object>>> _lanes;
        private readonly List<Channel> _channels;
        private readonly object _lock = new object();
        private readonly SemaphoreSlim _signal = new SemaphoreSlim(0);
        private DateTime _lastLowPrioRun = DateTime.MinValue;
        private Task _worker;

        public HiCommandQueue(IHiCommandExecutionManager executionManager)
        {
            _executionManager = executionManager;
            _channels = Enum.GetValues(typeof(HiCommandChannels)).Cast<HiCommandChannels>().Select(c => new Channel(c)).ToList();
            _lanes = _channels.ToDictionary(c => c.Id, c => new Queue<HiCommandArgs<object>>());
        }

        public IReadOnlyList<Channel> Channels => _channels;

        public int LowPrioTimedIntervalMs { get; set; } = 1000;

        public void EnqueueHiCommand(HiCommandArgs<object> hiCommandArgs)
        {
            if (hiCommandArgs == null)
            {
                throw new ArgumentNullException(nameof(hiCommandArgs));
            }

            var lane = hiCommandArgs.ForcedChannel ?? HiCommandChannels.Foreground;
            lock (_lock)
            {
                _lanes[lane].Enqueue(hiCommandArgs);
                _channels.First(c => c.Id == lane).PendingCount = _lanes[lane].Count;
                if (_worker == null || _worker.IsCompleted)
                {
                    _worker = Task.Run(RunAsync);
                }
            }

            _signal.Release();
        }

        private async Task RunAsync()
        {
            while (true)
            {
                var next = TakeNext(out var waitTime);
                if (next == null)
                {
                    lock (_lock)
                    {
                        if (_lanes.Values.All(q => q.Count == 0))
                        {
                            _worker = null;
                            return;
                        }
                    }

                    // Only paused lanes or a LowPrioTimed command that must still wait.
                    await _signal.WaitAsync(waitTime ?? TimeSpan.FromMilliseconds(200)).ConfigureAwait(false);
                    continue;
                }

                await ProcessAsync(next).ConfigureAwait(false);
            }
        }

        private HiCommandArgs<object> TakeNext(out TimeSpan? waitTime)
        {
            waitTime = null;
            lock (_lock)
            {
                foreach (var channel in _channels)
                {
                    var lane = _lanes[channel.Id];
                    if (channel.IsPaused || lane.Count == 0)
                    {
                        continue;
                    }

                    if (channel.Id == HiCommandChannels.LowPrioTimed)
                    {
                        var due = _lastLowPrioRun + TimeSpan.FromMilliseconds(LowPrioTimedIntervalMs);
                        if (DateTime.UtcNow < due)
                        {
                            waitTime = due - DateTime.UtcNow;
                            continue;
                        }

                        _lastLowPrioRun = DateTime.UtcNow;
                    }

                    var args = lane.Dequeue();
                    channel.PendingCount = lane.Count;
                    return args;
                }
            }

            return null;
        }

        private async Task ProcessAsync(HiCommandArgs<object> args)
        {
            foreach (var hiCommand in args.HiCommands)
            {
                var hearingAids = hiCommand.GetTargetHearingAids();
                if (hearingAids.Count == 0)
                {
                    await ReportIssueAsync(args, hiCommand, null, "The command has no hearing aid.").ConfigureAwait(false);
                    continue;
                }

                foreach (var hearingAid in hearingAids)
                {
                    await RunOnHearingAidAsync(args, hiCommand, hearingAid).ConfigureAwait(false);
                }
            }
        }

        private async Task RunOnHearingAidAsync(HiCommandArgs<object> args, IHiCommand hiCommand, IBasicHearingAid hearingAid)
        {
            if (args.CancellationToken.IsCancellationRequested)
            {
                Report(args, new HiCommandProcessedArgs<object>
                {
                    HiCommand = hiCommand, HeaingAid = hearingAid, IsCancelled = true, Details = "Cancelled."
                });
                return;
            }

            var execution = _executionManager.GetExecution(hiCommand);
            if (execution == null)
            {
                await ReportIssueAsync(args, hiCommand, hearingAid, $"No execution is registered for {hiCommand}.").ConfigureAwait(false);
                return;
            }

            HiCommandExecutionResult result;
            try
            {
                result = await execution.ExecuteAsync(hiCommand, hearingAid, args.CancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Report(args, new HiCommandProcessedArgs<object>
                {
                    HiCommand = hiCommand, HeaingAid = hearingAid, IsCancelled = true, Details = "Cancelled."
                });
                return;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                result = HiCommandExecutionResult.Failure(ex.Message);
            }

            if (result.NotIssued)
            {
                await ReportIssueAsync(args, hiCommand, hearingAid, result.Details).ConfigureAwait(false);
                return;
            }

            Report(args, new HiCommandProcessedArgs<object>
            {
                HiCommand = hiCommand,
                HeaingAid = hearingAid,
                CommandResultValue = result.Value,
                CompletionSuccessful = result.Successful,
                Details = result.Details
            });
        }

        private async Task ReportIssueAsync(HiCommandArgs<object> args, IHiCommand hiCommand, IBasicHearingAid hearingAid, string details)
        {
            Log.Message($"HiCommand {hiCommand} not issued: {details}");
            var discard = true;
            if (args.CommandIssueCallback != null)
            {
                try
                {
                    var resolve = await args.CommandIssueCallback(new HiCommandIssueArgs
                    {
                        HiCommand = hiCommand, HearingAid = hearingAid, Details = details
                    }).ConfigureAwait(false);
                    discard = resolve?.DiscardCommand ?? true;
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }

            if (!discard && !args.CancellationToken.IsCancellationRequested)
            {
                var retry = new HiCommandArgs<object>
                {
                    ForcedChannel = args.ForcedChannel,
                    CommandIssueCallback = args.CommandIssueCallback,
                    CommandProcessedCallback = args.CommandProcessedCallback,
                    CancellationToken = args.CancellationToken
                };
                retry.HiCommands.Add(hiCommand);
                _ = Task.Delay(RetryDelay).ContinueWith(_ => EnqueueHiCommand(retry), TaskScheduler.Default);
                return;
            }

            Report(args, new HiCommandProcessedArgs<object>
            {
                HiCommand = hiCommand,
                HeaingAid = hearingAid,
                CompletionSuccessful = false,
                IsCancelled = args.CancellationToken.IsCancellationRequested,
                Details = details
            });
        }

        private static void Report(HiCommandArgs<object> args, HiCommandProcessedArgs<object> processedArgs)
        {
            try
            {
                args.CommandProcessedCallback?.Invoke(processedArgs);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }
    }
}
