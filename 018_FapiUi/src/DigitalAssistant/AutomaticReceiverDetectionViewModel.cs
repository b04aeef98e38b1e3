/*
 * Exposes a command that asks the selected hearing system for its receiver type preset, and a
 * property that shows the answer. The constructor turns a private method into the bindable command
 * through the factory service. When invoked, that method builds a hi-command for the BLE wrapper's
 * selected hearing system, attaches a processed callback, and enqueues it. The reply comes back
 * later through that callback, which updates the bound property.
 */
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;
using System.Windows.Input;

namespace Fapi.Ui.DigitalAssistant
{
    public class AutomaticReceiverDetectionViewModel : PropertyChangedHandlerBase
    {

        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        private string _receiverTypePreset;
        private readonly IBleWrapper _bleWrapper;

        public ICommand GetReceiverTypePresetCommand { get; set; }

        public string ReceiverTypePreset
        {
            get { return _receiverTypePreset; }
            set => SetValue(ref _receiverTypePreset, value);
        }

        public AutomaticReceiverDetectionViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // Comes after the assignments because it uses _commandFactoryService.
            ResolveCommands();
        }

        private void ResolveCommands()
        {
            GetReceiverTypePresetCommand = _commandFactoryService.Create(GetReceiverTypePreset);
        }

        private void GetReceiverTypePreset()
        {
            // The hearing system is read on each invocation, so the command targets whichever
            // system is selected at that moment.
            GetReceiverTypePresetHiCommand hiCommand = new GetReceiverTypePresetHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            HiCommandArgs<object> hiCommands = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(ReceiverTypePresetReceived)
                .Build();

            // The result is not read here; it reaches ReceiverTypePreset only through the callback
            // registered above.
            _hiCommandQueue.EnqueueHiCommand(hiCommands);
        }

        private void ReceiverTypePresetReceived(HiCommandProcessedArgs<object> obj)
        {
            // Runs when the queue reports the command processed. The result is shown as text via
            // ToString; a null CommandResultValue clears the display.
            ReceiverTypePreset = obj.CommandResultValue?.ToString();
        }
    }
}
