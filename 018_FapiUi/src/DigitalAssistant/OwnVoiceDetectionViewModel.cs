/*
 * Exposes bindable commands that read or write settings on the hearing system currently selected
 * in the BLE wrapper by building a hearing-instrument command, wrapping it in queue args and
 * enqueuing it. The three read commands register a callback that stores the result's string form
 * in a bindable property, raising change notification through SetValue. The write command sends
 * SelectedOvdStrengthValue, which the view picks from OvdStrengthValues. Enqueuing returns at
 * once, so the properties change only when the queue later invokes a callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.OwnVoiceDetection;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace Fapi.Ui.DigitalAssistant
{
    /// <summary>
    /// Holds no device state of its own beyond the last values read back and the strength the user
    /// chose.
    /// </summary>
    public class OwnVoiceDetectionViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;

        public ICommand GetOvdStrengthCommand { get; set; }
        public ICommand SetOvdStrengthCommand { get; set; }
        public ICommand GetApplicationEnableCommand { get; set; }
        public ICommand GetTrainingSuccessfulCommand { get; set; }

        /// <summary>
        /// No initial value is assigned, so until the view sets it this holds the enum's default,
        /// and that is what SetOvdStrengthCommand would send.
        /// </summary>
        private OvdStrength _selectedOvdStrengthValue;

        public OvdStrength SelectedOvdStrengthValue
        {
            get { return _selectedOvdStrengthValue; }
            set
            {
                SetValue(ref _selectedOvdStrengthValue, value, nameof(SelectedOvdStrengthValue));
            }
        }

        /// <summary>
        /// Built once in the constructor from Enum.GetValues, so it contains every OvdStrength
        /// member, ordered by underlying value rather than by declaration.
        /// </summary>
        public ObservableCollection<OvdStrength> OvdStrengthValues { get; set; }

        private string _applicationEnable;

        public string ApplicationEnable
        {
            get
            {
                return _applicationEnable;
            }
            set
            {
                SetValue(ref _applicationEnable, value, nameof(ApplicationEnable));
            }
        }
        private string _trainingSuccessful;

        public string TrainingSuccessful
        {
            get
            {
                return _trainingSuccessful;
            }
            set
            {
                SetValue(ref _trainingSuccessful, value, nameof(TrainingSuccessful));
            }
        }
        /// <summary>
        /// The string property named OvdStrength holds text read from the device, while the enum
        /// type with the same name drives selection; in type positions such as typeof the name
        /// still resolves to the enum.
        /// </summary>
        private string _ovdStrength;
        private readonly IBleWrapper _bleWrapper;
        public string OvdStrength
        {
            get
            {
                return _ovdStrength;
            }
            set
            {
                SetValue(ref _ovdStrength, value, nameof(OvdStrength));
            }
        }

        public OwnVoiceDetectionViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // The order of these two calls does not matter, because the commands capture only
            // method groups and read the selected hearing system and strength when executed.
            ResolveCommands();
            ResolveValues();
        }

        private void ResolveValues()
        {
            var source = Enum.GetValues(typeof(OvdStrength)).Cast<OvdStrength>();
            OvdStrengthValues = new ObservableCollection<OvdStrength>(source);
        }

        private void ResolveCommands()
        {
            GetApplicationEnableCommand = _commandFactoryService.Create(GetApplicationEnable);
            GetOvdStrengthCommand = _commandFactoryService.Create(GetOvdStrength);
            SetOvdStrengthCommand = _commandFactoryService.Create(SetOvdStrength);
            GetTrainingSuccessfulCommand = _commandFactoryService.Create(GetTreainingSuccessful);

        }

        /// <summary>
        /// The hearing system is taken from the wrapper at execution time, so changing the
        /// selection affects later requests but not ones already queued.
        /// </summary>
        private void GetTreainingSuccessful()
        {
            var getOvdTrainingSuccessfulHiCommand = new GetOvdTrainingSuccessfulHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            var args = new HiCommandArgsBuilder()
                .AddHiCommand(getOvdTrainingSuccessfulHiCommand)
                .WithCommandProcessedCallback(TrainingSuccessfulReceived)
                .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void TrainingSuccessfulReceived(HiCommandProcessedArgs<object> obj)
        {
            // The result arrives as object and is shown through ToString, so the text depends on
            // the runtime type returned by the command; a null result clears it.
            TrainingSuccessful = obj.CommandResultValue?.ToString();
        }

        /// <summary>
        /// No processed callback is attached, so after a write OvdStrength keeps its old text until
        /// GetOvdStrengthCommand is run again.
        /// </summary>
        private void SetOvdStrength()
        {
            var setOvdStrengthHiCommand = new SetOvdStrengthHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .WithDetectionStrength(SelectedOvdStrengthValue)
                .Build();
            var args = new HiCommandArgsBuilder()
                .AddHiCommand(setOvdStrengthHiCommand)
                .Build();
            _hiCommandQueue.EnqueueHiCommand(args);

        }

        private void GetOvdStrength()
        {
            var getOvdStrengthHiCommand = new GetOvdStrengthHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            var args = new HiCommandArgsBuilder()
                .AddHiCommand(getOvdStrengthHiCommand)
                .WithCommandProcessedCallback(OvdStrengthReceived)
                .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// The text is whatever ToString of the returned object gives; for example, an enum result
        /// would show its member name, and a null result clears the property.
        /// </summary>
        private void OvdStrengthReceived(HiCommandProcessedArgs<object> obj)
        {
            OvdStrength = obj.CommandResultValue?.ToString();
        }

        /// <summary>
        /// Follows the same build, wrap and enqueue pattern as the other read commands, differing
        /// only in the builder and the callback.
        /// </summary>
        private void GetApplicationEnable()
        {
            var getOvdApplicationEnableHiCommand = new GetOvdApplicationEnableHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            var args = new HiCommandArgsBuilder()
                .AddHiCommand(getOvdApplicationEnableHiCommand)
                .WithCommandProcessedCallback(ApplicationEnableReceived)
                .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void ApplicationEnableReceived(HiCommandProcessedArgs<object> obj)
        {
            ApplicationEnable = obj.CommandResultValue?.ToString();
        }
    }
}
