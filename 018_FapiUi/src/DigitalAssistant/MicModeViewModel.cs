/*
 * Reads the microphone mode of the selected hearing system on demand and exposes it as text for
 * binding. Running GetMicModeCommand builds a single HI command, pairs it with MicModeReceived as
 * the processed callback and enqueues it. The value arrives later through that callback, not as a
 * return value.
 */
using System;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;
using System.Windows.Input;
using BleWrapper.Core.Contracts;

namespace Fapi.Ui.DigitalAssistant
{
    public class MicModeViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        private readonly IBleWrapper _bleWrapper;

        /// <summary>
        /// Holds null until the first reply is processed.
        /// </summary>
        private string _micMode;

        public string MicMode
        {
            get { return _micMode; }
            set { SetValue(ref _micMode, value, nameof(MicMode)); }
        }

        public ICommand GetMicModeCommand { get; set; }

        public MicModeViewModel(IHiCommandQueue hiCommandQueue,
            ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            ResolveCommands();
        }

        private void ResolveCommands()
        {
            // Wraps GetMicMode so that each execution of the bound command enqueues a fresh
            // request.
            GetMicModeCommand = _commandFactoryService.Create(GetMicMode);
        }

        private void GetMicMode()
        {
            // The selection is read at execution time, so changing the selected hearing system
            // between runs changes the target of the next request.
            var hiCommand = new GetMicModeHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var args = new HiCommandArgsBuilder()
                .WithCommandProcessedCallback(MicModeReceived)
                .AddHiCommand(hiCommand)
                .Build();

            // Each run enqueues a separate request, so several quick runs yield several callbacks,
            // and MicMode ends with whichever reply is processed last.
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// The raw result is shown as its ToString() text. A null result clears MicMode.
        /// This is invoked by the queue, possibly off the UI thread.
        /// </summary>
        private void MicModeReceived(HiCommandProcessedArgs<Object> obj)
        {
            //convert to string
            MicMode = obj.CommandResultValue?.ToString();
        }
    }
}
