/*
 * Lets a view fetch two facts from the currently selected hearing system, its shell type and its
 * super power status, and show each as text. Each command builds one HI command for the selection,
 * pairs it with a processed callback in queue arguments and enqueues it, so nothing is returned
 * directly. The queue later invokes the matching callback, which writes the result into a bindable
 * string property. The two requests share only the queue, factory and BLE wrapper, and either may
 * run first.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;
using System.Windows.Input;
using BleWrapper.Core.Contracts;

namespace Fapi.Ui.DigitalAssistant
{
    public class GeneralHearingInstrumentDescriptionViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        private readonly IBleWrapper _bleWrapper;

        /// <summary>
        /// Both hold null until the first matching reply is processed, so the view shows nothing
        /// before a command has run.
        /// </summary>
        private string _hiShellType;
        private string _superPowerHi;

        public ICommand GetSuperPowerHiCommand { get; set; }
        public ICommand GetHiShellTypeCommand { get; set; }

        public string HiShellType
        {
            get { return _hiShellType; }
            set { SetValue(ref _hiShellType, value, nameof(HiShellType)); }
        }

        public string SuperPowerHi
        {
            get { return _superPowerHi; }
            set { SetValue(ref _superPowerHi, value, nameof(SuperPowerHi)); }
        }

        public GeneralHearingInstrumentDescriptionViewModel(IHiCommandQueue hiCommandQueue,
            ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // Commands are created last, after the dependencies they use are stored, so they exist
            // before any view binds to them.
            ResolveCommands();
        }

        private void ResolveCommands()
        {
            GetHiShellTypeCommand = _commandFactoryService.Create(GetHiShellType);
            GetSuperPowerHiCommand = _commandFactoryService.Create(GetSuperPowerHi);
        }

        private void GetSuperPowerHi()
        {
            // The selected hearing system is read each time the command runs, not at construction,
            // so a request targets whatever system is selected at that moment.
            var hiCommand = new GetIsSuperPowerHiHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            // The callback given here is the only path by which the reply reaches SuperPowerHi.
            var args = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(SuperPowerHiReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// Runs as the queue's processed callback, which may not be on the UI thread. A null
        /// CommandResultValue clears the property.
        /// </summary>
        private void SuperPowerHiReceived(HiCommandProcessedArgs<object> obj)
        {
            //convert to string
            SuperPowerHi = obj.CommandResultValue?.ToString();
        }

        private void GetHiShellType()
        {
            var hiCommand = new GetHiShellTypeHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var args = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(HiShellTypeReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// Mirrors SuperPowerHiReceived for the shell type: the raw result's ToString() text is
        /// stored, a null result clears HiShellType, and it may run off the UI thread.
        /// </summary>
        private void HiShellTypeReceived(HiCommandProcessedArgs<object> obj)
        {
            //convert to string
            HiShellType = obj.CommandResultValue?.ToString();
        }
    }
}
