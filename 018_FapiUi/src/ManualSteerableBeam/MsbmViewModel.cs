/*
 * View model that binds five commands to actions that each build one hi command for the hearing
 * system currently selected on the BLE wrapper, wrap it in command args and enqueue it on the
 * shared queue. The three getters attach a processed callback that stores the result's string form
 * in a bindable property via SetValue. The two setters enqueue without a callback, so nothing is
 * written back. The set-value action reads its direction from the text property
 * SetCurrentMsbmValue. It enqueues only when that text parses as an integer.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.ManualSteerableBeam
{
    public class MsbmViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Shared queue that every action posts to; each action enqueues exactly one args object
        /// and does not handle a result itself.
        /// </summary>
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Assigned once by ResolveCommands during construction; each command runs the matching
        /// private action with no parameter.
        /// </summary>
        public ICommand GetMsbmAllowedCommand { get; set; }
        public ICommand SetMsbmOffCommand		{ get; set; }
        public ICommand GetMsbmActiveCommand		{ get; set; }
        public ICommand SetMsbmValueCommand		{ get; set; }
        public ICommand GetMsbmValueCommand		{ get; set; }


        public string  GetMsbmAllowedValue { 
            set
            {
                SetValue(ref _getMsbmAllowedValue, value, nameof(GetMsbmAllowedValue));
            } 
            get { return _getMsbmAllowedValue; }
        }

        public string GetMsbmActiveValue { 
            set
            {
                SetValue(ref _getMsbmActiveValue, value, nameof(GetMsbmActiveValue));
            } 
            get { return _getMsbmActiveValue; }
        }

        /// <summary>
        /// Raw user input, not a device reading. SetMsbmValue parses it, so "15" sends direction
        /// 15, while "abc", "12.5", an empty string or null send nothing.
        /// </summary>
        public string SetCurrentMsbmValue
        {
            set
            {
                SetValue(ref _setCurrentMsbmValue, value, nameof(SetCurrentMsbmValue));
            }
            get { return _setCurrentMsbmValue; }
        }

        public string GetMsbmValueValue
        {
            set
            {
                SetValue(ref _getMsbmValueValue, value, nameof(GetMsbmValueValue));
            }
            get { return _getMsbmValueValue; }
        }
        /// <summary>
        /// SelectedHearingSystem is read each time an action runs, so a command targets whichever
        /// system is selected at that moment, not the one selected at construction.
        /// </summary>
        private readonly IBleWrapper _bleWrapper;
        private string _getMsbmAllowedValue;
        private string _getMsbmActiveValue;
        private string _setCurrentMsbmValue;
        private string _getMsbmValueValue;

        public MsbmViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // Runs after the fields are assigned. The created commands call methods that read
            // those fields when they execute.
            ResolveCommands();
        }

        void ResolveCommands()
        {
            GetMsbmAllowedCommand  = _commandFactoryService.Create(GetMsbmAllowed);
            GetMsbmActiveCommand  = _commandFactoryService.Create(GetMsbmActive);
            SetMsbmValueCommand  = _commandFactoryService.Create(SetMsbmValue);
            GetMsbmValueCommand = _commandFactoryService.Create(GetMsbmValue);
            SetMsbmOffCommand = _commandFactoryService.Create(SetMsbmOff);
        }

        private void GetMsbmValue()
        {
            var hiCommand = new GetMsbmDirectionHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(args =>{GetMsbmValueValue = args?.CommandResultValue?.ToString(); })
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        void SetMsbmValue()
        {
            // Parse failure returns silently with no feedback and no queued command.
            if (!int.TryParse(SetCurrentMsbmValue, out var value))
                return;
            
            var hiCommand = new SetMsbmDirectionHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .WithDirection(value)
                .Build();

            // No processed callback is added, so the outcome is not shown; GetMsbmValue must be
            // run to read the direction back.
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(hiCommand).Build();
            
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        void GetMsbmActive()
        {
            var hiCommand = new GetMsbmActiveHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(args =>{GetMsbmActiveValue = args?.CommandResultValue?.ToString(); })
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        void GetMsbmAllowed()
        {
            var hiCommand = new GetMsbmAllowedHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(args =>{GetMsbmAllowedValue = args?.CommandResultValue?.ToString(); })
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        void SetMsbmOff()
        {
            var hiCommand = new SetMsbmOffHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            
            // Like SetMsbmValue this has no callback, and it needs no parsed input, so it always
            // enqueues.
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(hiCommand).Build();
            
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }
    }
}
