/*
 * Gives a UI commands that read or set digital assistant values on the currently selected hearing
 * system. Each read command builds one hearing-instrument command, wraps it in queue arguments
 * with a callback, and enqueues it; when the queue reports the command processed, the callback
 * writes the result's string form into a bound property. The four-band level meter uses a
 * collection of display rows created once in the constructor, one per FourBandLevel value except
 * Unknown, and each response overwrites the values of those same rows. The toggle command only
 * writes, so DigitalAssistantSettingsAreChanged stays unchanged until the settings-changed value
 * is read again.
 */
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.DigitalAssistant;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.Ui.MVVM;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Fapi.Ui.DigitalAssistant
{
    public class DigitalAssistantServiceViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Holds the reported value as text, or null when the last response had no result value.
        /// </summary>
        private string _digitalAssistantIsAvailable;
        private string _digitalAssistantSettingsAreChanged;
        private string _digitalAssistantGuid;
        private readonly IBleWrapper _bleWrapper;

        public ICommand GetDigitalAssistantAvailableCommand { get; set; }
        public ICommand ToggleDigitalAssistantSettingsChangedCommand { get; set; }
        public ICommand GetDigitalAssistantSettingsChangedCommand { get; set; }
        public ICommand GetDigitalAssistantGuidCommand { get; set; }
        public ICommand GetFourBandLevelMeterCommand { get; set; }

        public string DigitalAssistantIsAvailable
        {
            get
            {
                return _digitalAssistantIsAvailable;
            }
            set
            {
                SetValue(ref _digitalAssistantIsAvailable, value);
            }
        }

        public string DigitalAssistantSettingsAreChanged
        {
            get
            {
                return _digitalAssistantSettingsAreChanged;
            }
            set
            {
                SetValue(ref _digitalAssistantSettingsAreChanged, value);
            }
        }

        public string DigitalAssistantGuid
        {
            get
            {
                return _digitalAssistantGuid;
            }
            set
            {
                SetValue(ref _digitalAssistantGuid, value);
            }
        }

        /// <summary>
        /// Rows are added only in FillEmptyFourBandLevelMeterValues; responses update the existing
        /// rows and never add or remove any.
        /// </summary>
        public ObservableCollection<FourBandLevelDisplayProperty> FourBandLevelMeterValues { get; set; }

        public DigitalAssistantServiceViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // Commands are created before the rows exist; that is harmless because a command only
            // runs after construction finishes, and by then the collection is filled.
            ResolveCommands();
            FillEmptyFourBandLevelMeterValues();
        }

        /// <summary>
        /// Builds one row per FourBandLevel member in the order Enum.GetValues returns them. Each
        /// row's name is the member's ToString and its value is empty until a meter reading
        /// arrives.
        /// </summary>
        private void FillEmptyFourBandLevelMeterValues()
        {
            FourBandLevelMeterValues = new ObservableCollection<FourBandLevelDisplayProperty>();

            foreach (var value in Enum.GetValues(typeof(FourBandLevel)).Cast<FourBandLevel>())
            {
                // Unknown gets no row, so it never shows in the meter list.
                if (value != FourBandLevel.Unknown)
                {
                    var fourBandLevelDisplayProperty = new FourBandLevelDisplayProperty();
                    fourBandLevelDisplayProperty.FourBandLevelMeter = value.ToString();
                    fourBandLevelDisplayProperty.FourBandLevelValue = string.Empty;
                    FourBandLevelMeterValues.Add(fourBandLevelDisplayProperty);
                }

            }
        }

        private void ResolveCommands()
        {
            GetDigitalAssistantAvailableCommand = _commandFactoryService.Create(GetDigitalAssistantAvailable);
            // The generic overload passes the command parameter through to the toggle handler,
            // which expects a bool.
            ToggleDigitalAssistantSettingsChangedCommand = _commandFactoryService.Create<object>(ToggleDigitalAssistantSettingsChanged);
            GetDigitalAssistantSettingsChangedCommand = _commandFactoryService.Create(GetDigitalAssistantSettingsChanged);
            GetDigitalAssistantGuidCommand = _commandFactoryService.Create(GetDigitalAssistantGuid);
            GetFourBandLevelMeterCommand = _commandFactoryService.Create(GetFourBandLevelMeter);
        }

        private void GetFourBandLevelMeter()
        {
            // The hearing system is read when the command runs, not at construction, so each
            // request targets whatever system is selected at that moment.
            var cmd = new GetFourBandLevelMeterHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).Build();
            var hiArgs = new HiCommandArgsBuilder()
                .AddHiCommand(cmd)
                .WithCommandProcessedCallback(FourBandLevelMeterReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void FourBandLevelMeterReceived(HiCommandProcessedArgs<object> obj)
        {
            // Only a result whose exact type is FourBandLevelMeter is applied; for any other type
            // every row keeps its previous value.
            if(obj.CommandResultValue.GetType() != typeof(FourBandLevelMeter))
            {
                return;
            }

            foreach (var fourBandLevel in ((FourBandLevelMeter)obj.CommandResultValue).FourBandLevels)
            {
                // Each key is matched to its row by comparing the key's ToString with the row name
                // saved at fill time. This relies on every reported key having a row. First throws
                // if a key has none, for example Unknown, which was skipped.
                FourBandLevelMeterValues.First(x => x.FourBandLevelMeter.Equals(fourBandLevel.Key.ToString())).FourBandLevelValue = fourBandLevel.Value.ToString();
            }
        }

        private void GetDigitalAssistantGuid()
        {
            var cmd = new GetDigitalAssistantGuidHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).Build();
            var hiArgs = new HiCommandArgsBuilder()
                .AddHiCommand(cmd)
                .WithCommandProcessedCallback(GuidReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void GuidReceived(HiCommandProcessedArgs<object> obj)
        {
            // A null result sets the property to null and clears the displayed value.
            DigitalAssistantGuid = obj.CommandResultValue?.ToString();
        }

        private void GetDigitalAssistantSettingsChanged()
        {
            var cmd = new GetDigitalAssistantSettingsChangedHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).Build();
            var hiArgs = new HiCommandArgsBuilder()
                .AddHiCommand(cmd)
                .WithCommandProcessedCallback(DigitalAssistantSettingsChangedReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void DigitalAssistantSettingsChangedReceived(HiCommandProcessedArgs<object> obj)
        {
            DigitalAssistantSettingsAreChanged = obj.CommandResultValue?.ToString();
        }

        /// <summary>
        /// The parameter must be a boxed bool; any other value, including null, is ignored.
        /// </summary>
        private void ToggleDigitalAssistantSettingsChanged(object param)
        {
            if(!(param is bool))
            {
                return;
            }

            var paramValue = (bool) param;
            var cmdBuilder = new SetDigitalAssistantSettingsChangedHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem);

            // True selects SettingsHaveChanged and false selects SettingsHaveNotChanged; the
            // builder returned by each call replaces the earlier one.
            if (paramValue) 
            {
                cmdBuilder = cmdBuilder.SettingsHaveChanged();
            } else
            {
                cmdBuilder = cmdBuilder.SettingsHaveNotChanged();
            }

            var cmd = cmdBuilder.Build();
            // No processed callback is registered, so no property here reflects the value just
            // written.
            var hiArgs = new HiCommandArgsBuilder()
                .AddHiCommand(cmd)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void GetDigitalAssistantAvailable()
        {
            var cmd = new GetDigitalAssistantAvailableHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).Build();
            var hiArgs = new HiCommandArgsBuilder()
                .AddHiCommand(cmd)
                .WithCommandProcessedCallback(DigitalAssistantAvailableReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void DigitalAssistantAvailableReceived(HiCommandProcessedArgs<object> obj)
        {
            // The result's string form is stored as it arrives, for example "True" when the result
            // is a boxed bool.
            DigitalAssistantIsAvailable = obj.CommandResultValue?.ToString();
        }


    }
}
