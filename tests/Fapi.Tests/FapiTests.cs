using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.HiCommands;
using Fapi.Core.Internals.HiCommands.FapiCommandImplementations;
using FapiAccessLayer;
using Foundation.Core;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.Locator;
using FapiProtocol.Core.Contracts;
using Microsoft.Extensions.DependencyInjection;
using SimulatedHearingAids;
using Xunit;

namespace Fapi.Tests
{
    public class FapiTests
    {
        private static (IHiCommandQueue Queue, IBasicLocator Locator) Compose()
        {
            var locator = new Locator(new ServiceCollection());
            var services = new LocatorBasicServiceCollectionAdapter(locator);
            FoundationBase.Init(services, locator);
            HiCommandsRegistration.Init(services);
            Fapi.Core.Fapi.Init(services, locator);
            locator.Build();
            locator.RaiseLocatorIsInitialized();
            return (locator.Resolve<IHiCommandQueue>(), locator);
        }

        private static BasicHearingSystem ConnectedPair(out SimulatedFapiHearingAid left, out SimulatedFapiHearingAid right)
        {
            var id = Guid.NewGuid().ToString("N");
            left = new SimulatedFapiHearingAid(new SimulatedBleDevice(id, isLeft: true));
            right = new SimulatedFapiHearingAid(new SimulatedBleDevice(id, isLeft: false));
            left.Device.ConnectAsync(CancellationToken.None).Wait();
            right.Device.ConnectAsync(CancellationToken.None).Wait();
            return new BasicHearingSystem { Left = left, Right = right };
        }

        private static async Task<IList<HiCommandProcessedArgs<object>>> RunAsync(IHiCommandQueue queue, IHiCommand command, int expected)
        {
            var results = new ConcurrentQueue<HiCommandProcessedArgs<object>>();
            var done = new TaskCompletionSource<bool>();
            queue.EnqueueHiCommand(new HiCommandArgsBuilder().AddHiCommand(command)
                .WithCommandProcessedCallback(a =>
                {
                    results.Enqueue(a);
                    if (results.Count == expected) done.TrySetResult(true);
                }).Build());
            await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
            return results.ToList();
        }

        [Fact]
        public async Task DeviceRejectingTheRequest_FailsAndAKeptIssueIsRetried()
        {
            var (queue, _) = Compose();
            ConnectedPair(out var left, out _);
            var msbm = FapiAccessLayer.ProductFapiService.ManualSteerableBeam.Service.Id;
            var version = left.Device.Fapi.Contracts[msbm];
            left.Device.Fapi.Contracts[msbm] = new Version(0, 9);
            var rejected = (await RunAsync(queue, new GetMsbmActiveHiCommandBuilder().ForHearingAid(left).Build(), 1)).Single();
            Assert.False(rejected.CompletionSuccessful);
            left.Device.Fapi.Contracts[msbm] = version;

            // Not discarding an issue keeps the command: it runs once the aid is back.
            left.Device.Disconnect();
            var issues = 0;
            var processed = new TaskCompletionSource<HiCommandProcessedArgs<object>>();
            queue.EnqueueHiCommand(new HiCommandArgsBuilder()
                .AddHiCommand(new SetMsbmDirectionHiCommandBuilder().ForHearingAid(left).WithDirection(5).Build())
                .WithCommandIssueCallback(_ =>
                {
                    if (Interlocked.Increment(ref issues) == 1) left.Device.ConnectAsync(CancellationToken.None);
                    return Task.FromResult(new HiCommandIssueResolveArgs { DiscardCommand = false });
                })
                .WithCommandProcessedCallback(a => processed.TrySetResult(a)).Build());
            var retried = await processed.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.True(retried.CompletionSuccessful, retried.Details);
            Assert.Equal(1, issues);
        }

        [Fact]
        public async Task Queue_RunsHigherPriorityLanesFirst_AndReportsMissingExecution()
        {
            var manager = new HiCommandExecutionManager();
            var execution = new RecordingExecution();
            manager.RegisterHiCommandExecution(execution);
            var queue = new HiCommandQueue(manager);
            var aid = new SimulatedFapiHearingAid(new SimulatedBleDevice("x", true));
            queue.Channels.First(c => c.Id == HiCommandChannels.Foreground).IsPaused = true;

            var done = new CountdownEvent(3);
            void Enqueue(int value, HiCommandChannels lane) => queue.EnqueueHiCommand(new HiCommandArgsBuilder()
                .AddHiCommand(new SetMsbmDirectionHiCommandBuilder().ForHearingAid(aid).WithDirection(value).Build())
                .WithForcedChannel(lane).WithCommandProcessedCallback(_ => done.Signal()).Build());
            Enqueue(1, HiCommandChannels.Foreground);
            Enqueue(2, HiCommandChannels.DataLogging);
            await Task.Delay(200);
            Enqueue(3, HiCommandChannels.HighPrio);
            queue.Channels.First(c => c.Id == HiCommandChannels.Foreground).IsPaused = false;
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(new[] { 2, 3, 1 }, execution.Directions);

            var unmapped = (await RunAsync(queue, new StandByHiCommandBuilder().WithStandByValue(true).ForHearingAid(aid).Build(), 1)).Single();
            Assert.False(unmapped.CompletionSuccessful);
            Assert.Contains("No execution", unmapped.Details);
        }

        [Fact]
        public void Factory_MapsHiCommandTypes_AndUnknownVersionTakesTheDefaultBranch()
        {
            var (_, locator) = Compose();
            var factory = locator.Resolve<IHiCommandFactory<FapiHiCommandBase>>();
            var aid = new SimulatedFapiHearingAid(new SimulatedBleDevice("x", true));

            Assert.IsType<SetMsbmDirectionFapiCommand>(factory.GetCommand(
                new SetMsbmDirectionHiCommandBuilder().ForHearingAid(aid).WithDirection(1).Build()).Single());
            Assert.False(factory.HasCommand(new StandByHiCommandBuilder().WithStandByValue(true).ForHearingAid(aid).Build()));

            FapiRepository.SetContracts(new[] { new FapiContract { Id = FapiAccessLayer.ProductFapiService.NaturalFocus.Service.Id, Version = new Version(7, 7) } });
            var command = factory.GetCommand(new GetNaturalFocusAvailableHiCommandBuilder().ForHearingAid(aid).Build()).Single();
            Assert.Equal("2.1", command.FapiRequest.Entries.Single().ServiceVersion);
        }

        private class RecordingExecution : IHiCommandExecution
        {
            public List<int> Directions { get; } = new List<int>();

            public bool CanExecute(IHiCommand hiCommand) => hiCommand is SetMsbmDirectionHiCommand;

            public Task<HiCommandExecutionResult> ExecuteAsync(IHiCommand hiCommand, IBasicHearingAid hearingAid, CancellationToken cancellationToken)
            {
                lock (Directions) Directions.Add(((SetMsbmDirectionHiCommand)hiCommand).Direction);
                return Task.FromResult(HiCommandExecutionResult.Success(null));
            }
        }
    }
}
