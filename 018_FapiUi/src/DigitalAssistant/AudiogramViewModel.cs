/*
 * A view model that lets a UI ask the selected hearing system for two audiogram results and shows
 * the replies. Each of its two commands builds a device command, wraps it with a callback, and
 * enqueues it on the shared command queue. When the queue reports the command processed, the
 * callback copies the result into a bound property. Both commands are created once in the
 * constructor. The hearing system is read from the BLE wrapper each time a command runs.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Foundation.Core.BusinessLayer.DataStructures.Audiogram;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;
using BleWrapper.Core.Contracts;

namespace Fapi.Ui.DigitalAssistant
{
    public class AudiogramViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Holds the text form of the data-available reply and stays null until the first reply
        /// arrives.
        /// </summary>
        private string _audiogramDataAvailable;
        /// <summary>
        /// Replaced as a whole by each accepted air-condition reply, never merged entry by entry.
        /// </summary>
        private IDictionary<AirConditionFrequencyPoints, int> _audiogramAirConditionFrequencyPoints;
        private readonly IBleWrapper _bleWrapper;
        private ICommand _getAudiogramDataAvailableCommand;
        private ICommand _getAudiogramAirConditionCommand;

        public string AudiogramDataAvailable
        {
            get { return _audiogramDataAvailable; }
            set { SetValue(ref _audiogramDataAvailable, value); }
        }

        public IDictionary<AirConditionFrequencyPoints, int> AudiogramAirConditionFrequencyPoints
        {
            get { return _audiogramAirConditionFrequencyPoints; }
            set { SetValue(ref _audiogramAirConditionFrequencyPoints, value); }
        }

        public ICommand GetAudiogramDataAvailableCommand
        {
            get { return _getAudiogramDataAvailableCommand; }
            set { SetValue(ref _getAudiogramDataAvailableCommand, value); }
        }

        public ICommand GetAudiogramAirConditionCommand
        {
            get { return _getAudiogramAirConditionCommand; }
            set { SetValue(ref _getAudiogramAirConditionCommand, value); }
        }

        public AudiogramViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;

            // Creating the commands here means they exist before any binding reads them. Calling
            // ResolveCommands again replaces both commands with new instances.
            ResolveCommands();    
        }

        public void ResolveCommands()
        {
            GetAudiogramDataAvailableCommand = _commandFactoryService.Create(GetAudiogramDataAvailable);
            GetAudiogramAirConditionCommand = _commandFactoryService.Create(GetAudiogramAirCondition);
        }

        private void GetAudiogramAirCondition()
        {
            // SelectedHearingSystem is read at each execution, not at construction, so a later
            // change of selection is honored.
            var getAudiogramAcHiCommand = new GetAudiogramAcHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getAudiogramAcHiCommand)
                .WithCommandProcessedCallback(AudiogramAirConditionReceived)
                .Build();

            // The command is only queued here, and the result comes back later through
            // AudiogramAirConditionReceived.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void AudiogramAirConditionReceived(HiCommandProcessedArgs<object> obj)
        {
            // Compares the exact runtime type, so a result of any other type, even a derived one,
            // is ignored and the previous dictionary is kept.
            if (obj.CommandResultValue.GetType() != typeof (AudiogramAirCondition))
            {
                return;
            }
            var result = (AudiogramAirCondition) obj.CommandResultValue;
            // Stores the reply's own dictionary reference rather than a copy of its entries.
            AudiogramAirConditionFrequencyPoints = result.AirConditioningValues;
        }

        private void GetAudiogramDataAvailable()
        {
            var getAudiogramDataAvailableHiCommand = new GetAudiogramDataAvailableHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getAudiogramDataAvailableHiCommand)
                .WithCommandProcessedCallback(AudiogramDataAvailableReceived)
                .Build();

            // Follows the same queue-then-callback pattern, with AudiogramDataAvailableReceived
            // handling the result.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void AudiogramDataAvailableReceived(HiCommandProcessedArgs<object> obj)
        {
            // Shows the raw result as text with no type check, so whatever the queue returns is
            // displayed; a null result clears it.
            AudiogramDataAvailable = obj.CommandResultValue?.ToString();
        }
    }
}
