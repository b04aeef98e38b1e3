using System;
using System.Collections.Generic;
using BleWrapper.Core.Contracts;
using Fapi.Ui.DigitalAssistant;
using Fapi.Ui.Tinnitus;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.Ui.MVVM;
using Xunit;

namespace FapiUi.Tests
{
    public class FapiUiViewModelTests
    {
        // Keeps what the view model enqueues, so a test can answer as the hearing aids would.
        private class RecordingQueue : IHiCommandQueue
        {
            public readonly List<HiCommandArgs<object>> Enqueued = new List<HiCommandArgs<object>>();
            public void EnqueueHiCommand(HiCommandArgs<object> hiCommandArgs) => Enqueued.Add(hiCommandArgs);
            public IReadOnlyList<Channel> Channels => Array.Empty<Channel>();
            public int LowPrioTimedIntervalMs { get; set; }
        }

        private class NoHearingSystem : IBleWrapper
        {
            public bool BluetoothAvailable => true;
            public bool BluetoothIsOn => true;
            public IBleHearingSystem SelectedHearingSystem => null;
            public event EventHandler SelectedHearingSystemChanged { add { } remove { } }
        }

        private static void Answer(HiCommandArgs<object> args, Side side, object value, bool successful = true)
        {
            args.CommandProcessedCallback(new HiCommandProcessedArgs<object>
            {
                HeaingAid = new BasicHearingAid(null, side),
                CommandResultValue = value,
                CompletionSuccessful = successful
            });
        }

        [Fact]
        public void AcousticCoupling_ShowsEachAnswerOnItsSide()
        {
            var queue = new RecordingQueue();
            var viewModel = new AcousticCouplingViewModel(queue, new FormsCommandFactoryService(new ErrorHandler()), new NoHearingSystem());

            viewModel.GetEarhookCommand.Execute(null);
            Answer(queue.Enqueued[0], Side.Left, "Hook L");
            Answer(queue.Enqueued[0], Side.Right, "Hook R");

            Assert.Equal(HiCommandChannels.LowPrioTimed, queue.Enqueued[0].ForcedChannel);
            Assert.Equal("Hook L", viewModel.EarhookValueLeft);
            Assert.Equal("Hook R", viewModel.EarhookValueRight);
        }

        [Fact]
        public void Tinnitus_FailedReadKeepsTheLastValue()
        {
            var queue = new RecordingQueue();
            var viewModel = new TinnitusTherapyServiceViewModel(new FormsCommandFactoryService(new ErrorHandler()), null, queue, new NoHearingSystem());

            viewModel.GetTinnitusNoiserStateCommand.Execute(null);
            Answer(queue.Enqueued[0], Side.Left, true);
            viewModel.GetTinnitusNoiserStateCommand.Execute(null);
            Answer(queue.Enqueued[1], Side.Left, false, successful: false);

            Assert.Equal("True", viewModel.GetTinnitusNoiserStateText);
        }
    }
}
