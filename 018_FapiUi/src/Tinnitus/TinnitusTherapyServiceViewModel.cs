/*
 * Provides a view model for reading and writing a hearing aid program's tinnitus settings: the
 * noiser, its microphone, ocean wave enable, setting and sync, the noise preset and the master
 * gain. Each Get/Set pair works the same way. A builder names the currently selected hearing
 * system and the program chosen through SelectedProgramSlotValue, the built command is wrapped in
 * HiCommandArgs, and the result goes onto the shared hi command queue. Get commands attach a
 * callback that, on success, copies the result into the matching Text property. _selectedProgram
 * stays null until SelectedProgramSlotValue is first set, and every command passes it to
 * ForProgram.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.Tinnitus;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Models;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace Fapi.Ui.Tinnitus
{
    /// <summary>
    /// Commands run asynchronously through the queue, so a Get's Text property changes only when
    /// the queue calls back, not when the command executes.
    /// </summary>
    public class TinnitusTherapyServiceViewModel : PropertyChangedHandlerBase
    {
        private readonly ICommandFactoryService _commandFactoryService;
        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;
        private readonly IHiCommandQueue _hiCommandQueue;

        /// <summary>
        /// Backing value for the slot picker; _selectedProgram below is derived from it each time
        /// the slot is set.
        /// </summary>
        private ProgramId _selectedProgramSlotValue;
        /// <summary>
        /// Program object passed to every builder's ForProgram. It is only reassigned by the
        /// SelectedProgramSlotValue setter and raises no change notification of its own.
        /// </summary>
        private Program _selectedProgram;
        private TinnitusOceanWaveSetting _selectedTinnitusOceanWaveSetting;
        private TinnitusNoisePreset _selectedTinnitusNoisePreset;
        /// <summary>
        /// Gain sent by SetTinnitusMasterGainValue; the byte type bounds it to 0 to 255.
        /// </summary>
        private byte _configuredTinnitusMasterGainValue;

        private ICommand _getTinnitusNoiserStateCommand;
        private ICommand _setTinnitusNoiserStateCommand;
        /// <summary>
        /// Filled only by the GetTinnitusNoiserState callback; each later Text field follows the
        /// same pattern for its own Get command.
        /// </summary>
        private string _getTinnitusNoiserStateText;

        private ICommand _getTinnitusNoiserMicStateCommand;
        private ICommand _setTinnitusNoiserMicStateCommand;
        private string _getTinnitusNoiserMicStateText;

        private ICommand _getTinnitusOceanWaveStateCommand;
        private ICommand _setTinnitusOceanWaveStateCommand;
        private string _getTinnitusOceanWaveStateText;

        private ICommand _getTinnitusOceanWaveSettingStateCommand;
        private ICommand _setTinnitusOceanWaveSettingStateCommand;
        private string _getTinnitusOceanWaveSettingStateText;

        private ICommand _getTinnitusOceanWaveSyncStateCommand;
        private ICommand _setTinnitusOceanWaveSyncStateCommand;
        private string _getTinnitusOceanWaveSyncStateText;

        private ICommand _getTinnitusNoisePresetStateCommand;
        private ICommand _setTinnitusNoisePresetStateCommand;
        private string _getTinnitusNoisePresetStateText;

        private ICommand _getTinnitusMasterGainValueCommand;
        private ICommand _setTinnitusMasterGainValueCommand;
        private string _getTinnitusMasterGainValueText;
        /// <summary>
        /// Read afresh in every command method, so each command targets whatever
        /// SelectedHearingSystem is at execution time rather than at construction.
        /// </summary>
        private readonly IBleWrapper _bleWrapper;

        /// <summary>
        /// Filled once by InitValues with every ProgramId value; as a plain auto-property it raises
        /// no change notification.
        /// </summary>
        public IEnumerable<ProgramId> ProgramSlotValues {get;set;}

        public ProgramId SelectedProgramSlotValue
        {
            get => _selectedProgramSlotValue;
            set
            {
                SetValue(ref _selectedProgramSlotValue, value);
                 // Looks up the program with this Id on the first hearing aid of the selected
                 // system. If SelectedHearingSystem, HearingAids, the first aid or its
                 // Configuration is null, the chain yields null. SingleOrDefault throws
                 // InvalidOperationException if two programs share the same Id.
                 _selectedProgram = _bleWrapper.SelectedHearingSystem?.HearingAids?.FirstOrDefault()?.Configuration?.Programs.SingleOrDefault(x => x.Id.Equals(value));
                // Fallback when no matching program is available, for example when no hearing
                // system is selected yet. Commands then still target the chosen slot through a
                // bare Program that carries only its Id.
                if (_selectedProgram  == null)
                {
                    _selectedProgram = new Program();
                    _selectedProgram.Id = value;
                }
            }
        }

        /// <summary>
        /// All TinnitusOceanWaveSetting values, offered as choices for
        /// SelectedTinnitusOceanWaveSetting.
        /// </summary>
        public IEnumerable<TinnitusOceanWaveSetting> TinnitusOceanWaveSettings {get;set;}

        /// <summary>
        /// Read by SetTinnitusOceanWaveSettingState when that command runs. Until the user picks
        /// one, it holds the enum's zero value.
        /// </summary>
        public TinnitusOceanWaveSetting SelectedTinnitusOceanWaveSetting
        {
            get => _selectedTinnitusOceanWaveSetting;
            set => SetValue(ref _selectedTinnitusOceanWaveSetting, value);
        }

        /// <summary>
        /// All TinnitusNoisePreset values, offered as choices for SelectedTinnitusNoisePreset.
        /// </summary>
        public IEnumerable<TinnitusNoisePreset> TinnitusNoisePresets {get;set;}

        /// <summary>
        /// Read by SetTinnitusNoisePresetState at execution time; it defaults to the enum's zero
        /// value.
        /// </summary>
        public TinnitusNoisePreset SelectedTinnitusNoisePreset
        {
            get => _selectedTinnitusNoisePreset;
            set => SetValue(ref _selectedTinnitusNoisePreset, value);
        }

        /// <summary>
        /// Written by the view and read by SetTinnitusMasterGainValue. GetTinnitusMasterGainValue
        /// does not update it; the read value goes to GetTinnitusMasterGainValueText instead.
        /// </summary>
        public byte ConfiguredTinnitusMasterGainValue
        {
            get => _configuredTinnitusMasterGainValue;
            set => SetValue(ref _configuredTinnitusMasterGainValue, value);
        }

        #region ICommands
        /// <summary>
        /// Each command property is assigned once in CreateCommands. The setters go through
        /// SetValue like the data properties.
        /// </summary>
        public ICommand GetTinnitusNoiserStateCommand
        {
            get => _getTinnitusNoiserStateCommand;
            set => SetValue(ref _getTinnitusNoiserStateCommand, value);
        }

        public ICommand SetTinnitusNoiserStateCommand
        {
            get => _setTinnitusNoiserStateCommand;
            set => SetValue(ref _setTinnitusNoiserStateCommand, value);
        }

        /// <summary>
        /// Shows the last successfully read noiser availability as text. A failed read leaves the
        /// previous text in place.
        /// </summary>
        public string GetTinnitusNoiserStateText
        {
            get => _getTinnitusNoiserStateText;
            set => SetValue(ref _getTinnitusNoiserStateText, value);
        }

        public ICommand GetTinnitusNoiserMicStateCommand
        {
            get => _getTinnitusNoiserMicStateCommand;
            set => SetValue(ref _getTinnitusNoiserMicStateCommand, value);
        }

        public ICommand SetTinnitusNoiserMicStateCommand
        {
            get => _setTinnitusNoiserMicStateCommand;
            set => SetValue(ref _setTinnitusNoiserMicStateCommand, value);
        }

        /// <summary>
        /// Text of the last successful noiser microphone read.
        /// </summary>
        public string GetTinnitusNoiserMicStateText
        {
            get => _getTinnitusNoiserMicStateText;
            set => SetValue(ref _getTinnitusNoiserMicStateText, value);
        }

        public ICommand GetTinnitusOceanWaveStateCommand
        {
            get => _getTinnitusOceanWaveStateCommand;
            set => SetValue(ref _getTinnitusOceanWaveStateCommand, value);
        }

        public ICommand SetTinnitusOceanWaveStateCommand
        {
            get => _setTinnitusOceanWaveStateCommand;
            set => SetValue(ref _setTinnitusOceanWaveStateCommand, value);
        }

        /// <summary>
        /// Text of the last successful ocean wave enable read.
        /// </summary>
        public string GetTinnitusOceanWaveStateText
        {
            get => _getTinnitusOceanWaveStateText;
            set => SetValue(ref _getTinnitusOceanWaveStateText, value);
        }

        public ICommand GetTinnitusOceanWaveSettingStateCommand
        {
            get => _getTinnitusOceanWaveSettingStateCommand;
            set => SetValue(ref _getTinnitusOceanWaveSettingStateCommand, value);
        }

        public ICommand SetTinnitusOceanWaveSettingStateCommand
        {
            get => _setTinnitusOceanWaveSettingStateCommand;
            set => SetValue(ref _setTinnitusOceanWaveSettingStateCommand, value);
        }

        /// <summary>
        /// Text of the last successful ocean wave setting read, produced by calling ToString on the
        /// returned value.
        /// </summary>
        public string GetTinnitusOceanWaveSettingStateText
        {
            get => _getTinnitusOceanWaveSettingStateText;
            set => SetValue(ref _getTinnitusOceanWaveSettingStateText, value);
        }

        public ICommand GetTinnitusOceanWaveSyncStateCommand
        {
            get => _getTinnitusOceanWaveSyncStateCommand;
            set => SetValue(ref _getTinnitusOceanWaveSyncStateCommand, value);
        }

        public ICommand SetTinnitusOceanWaveSyncStateCommand
        {
            get => _setTinnitusOceanWaveSyncStateCommand;
            set => SetValue(ref _setTinnitusOceanWaveSyncStateCommand, value);
        }

        /// <summary>
        /// Text of the last successful ocean wave sync read.
        /// </summary>
        public string GetTinnitusOceanWaveSyncStateText
        {
            get => _getTinnitusOceanWaveSyncStateText;
            set => SetValue(ref _getTinnitusOceanWaveSyncStateText, value);
        }

        public ICommand GetTinnitusNoisePresetStateCommand
        {
            get => _getTinnitusNoisePresetStateCommand;
            set => SetValue(ref _getTinnitusNoisePresetStateCommand, value);
        }

        public ICommand SetTinnitusNoisePresetStateCommand
        {
            get => _setTinnitusNoisePresetStateCommand;
            set => SetValue(ref _setTinnitusNoisePresetStateCommand, value);
        }

        /// <summary>
        /// Text of the last successful noise preset read.
        /// </summary>
        public string GetTinnitusNoisePresetStateText
        {
            get => _getTinnitusNoisePresetStateText;
            set => SetValue(ref _getTinnitusNoisePresetStateText, value);
        }

        public ICommand GetTinnitusMasterGainValueCommand
        {
            get => _getTinnitusMasterGainValueCommand;
            set => SetValue(ref _getTinnitusMasterGainValueCommand, value);
        }

        public ICommand SetTinnitusMasterGainValueCommand
        {
            get => _setTinnitusMasterGainValueCommand;
            set => SetValue(ref _setTinnitusMasterGainValueCommand, value);
        }

        /// <summary>
        /// Text of the last successful master gain read. It is independent of
        /// ConfiguredTinnitusMasterGainValue.
        /// </summary>
        public string GetTinnitusMasterGainValueText
        {
            get => _getTinnitusMasterGainValueText;
            set => SetValue(ref _getTinnitusMasterGainValueText, value);
        }

        /// <summary>
        /// Unlike the other command properties, this is a plain auto-property without SetValue.
        /// </summary>
        public ICommand NavigateToChannelGainConfigurationCommand { get; set; }

        #endregion

        /// <summary>
        /// All four dependencies are stored before CreateCommands runs, because the command
        /// delegates close over this instance and use these fields whenever they execute.
        /// </summary>
        public TinnitusTherapyServiceViewModel(ICommandFactoryService commandFactoryService, INavigationService<PropertyChangedHandlerBase> navigationService, IHiCommandQueue hiCommandQueue, IBleWrapper bleWrapper)
        {
            _commandFactoryService = commandFactoryService;
            _navigationService = navigationService;
            _hiCommandQueue = hiCommandQueue;
            _bleWrapper = bleWrapper;

            // Only creates the commands; none runs here, so no hi command is queued during
            // construction.
            CreateCommands();

            // The option lists are plain auto-properties with no change notification, so they are
            // set here in the constructor before any view reads them.
            InitValues();
        }

        private void InitValues()
        {
            // Enum.GetValues returns the members sorted by underlying value. Cast is lazy but
            // walks that same array each time the list is enumerated.
            ProgramSlotValues = Enum.GetValues(typeof(ProgramId)).Cast<ProgramId>();
            TinnitusOceanWaveSettings = Enum.GetValues(typeof(TinnitusOceanWaveSetting)).Cast<TinnitusOceanWaveSetting>();
            TinnitusNoisePresets = Enum.GetValues(typeof(TinnitusNoisePreset)).Cast<TinnitusNoisePreset>();
        }

        /// <summary>
        /// Get commands and the Set commands that read a selected property use the parameterless
        /// overload. The boolean Set commands are wrapped in Action&lt;object&gt; explicitly so the
        /// overload that passes the command parameter through is chosen.
        /// </summary>
        private void CreateCommands()
        {
            GetTinnitusNoiserStateCommand = _commandFactoryService.Create(GetTinnitusNoiserState);
            // The command parameter must be a boxed bool: true activates and false deactivates.
            // Any other type fails in the cast inside the handler.
            SetTinnitusNoiserStateCommand = _commandFactoryService.Create(new Action<object>(SetTinnitusNoiserState));
            GetTinnitusNoiserMicStateCommand = _commandFactoryService.Create(GetTinnitusNoiserMicState);
            SetTinnitusNoiserMicStateCommand = _commandFactoryService.Create(new Action<object>(SetTinnitusNoiserMicState));
            GetTinnitusOceanWaveStateCommand = _commandFactoryService.Create(GetTinnitusOceanWaveState);
            SetTinnitusOceanWaveStateCommand = _commandFactoryService.Create(new Action<object>(SetTinnitusOceanWaveState));
            GetTinnitusOceanWaveSettingStateCommand = _commandFactoryService.Create(GetTinnitusOceanWaveSettingState);
            // No parameter here; the value to write comes from SelectedTinnitusOceanWaveSetting.
            SetTinnitusOceanWaveSettingStateCommand = _commandFactoryService.Create(SetTinnitusOceanWaveSettingState);
            GetTinnitusOceanWaveSyncStateCommand = _commandFactoryService.Create(GetTinnitusOceanWaveSyncState);
            SetTinnitusOceanWaveSyncStateCommand = _commandFactoryService.Create(new Action<object>(SetTinnitusOceanWaveSyncState));
            GetTinnitusNoisePresetStateCommand = _commandFactoryService.Create(GetTinnitusNoisePresetState);
            SetTinnitusNoisePresetStateCommand = _commandFactoryService.Create(SetTinnitusNoisePresetState);
            GetTinnitusMasterGainValueCommand = _commandFactoryService.Create(GetTinnitusMasterGainValue);
            // The value to write comes from ConfiguredTinnitusMasterGainValue.
            SetTinnitusMasterGainValueCommand = _commandFactoryService.Create(SetTinnitusMasterGainValue);
            NavigateToChannelGainConfigurationCommand = _commandFactoryService.Create(NavigateToChannelGainConfiguration);
        }

        /// <summary>
        /// Switches the view to the channel gain screen; no hi command is queued.
        /// </summary>
        private void NavigateToChannelGainConfiguration()
        {
            _navigationService.Navigate<DigitalAssistant.ChannelGainViewModel>();
        }

        private void SetTinnitusNoiserState(object param)
        {
            // Unboxing fails with NullReferenceException for a null parameter and
            // InvalidCastException for a non-bool one. The failure happens before anything is
            // queued.
            var value = (bool) param;
            var builder = new SetTinnitusAvailabilityHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram);
            // Activate and Deactivate each return a builder, so the result is reassigned before
            // Build. For example, a parameter of false builds a deactivate command for the
            // selected program.
            builder = value ? builder.Activate() : builder.Deactivate();
            var command = builder.Build();
            // No completion callback is attached, so the outcome is not reported.
            // GetTinnitusNoiserStateText changes only if the Get command is run again.
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusNoiserState()
        {
            // Uses the same hearing system and program that the matching Set command targets, so a
            // Get after a Set reads back the same slot.
            var command = new GetTinnitusAvailabilityHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    // Only successful completions update the text. On failure the earlier value
                    // stays visible.
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusNoiserStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusNoiserMicState(object param)
        {
            var value = (bool)param;
            var builder = new SetTinnitusNoiserMicHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram);
            // Same bool-to-Activate or Deactivate choice as the noiser command, applied to the
            // noiser microphone.
            builder = value ? builder.Activate() : builder.Deactivate();
            var command = builder.Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusNoiserMicState()
        {
            // Reads back the microphone state for the current program. The callback below updates
            // GetTinnitusNoiserMicStateText.
            var command = new GetTinnitusNoiserMicHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusNoiserMicStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusOceanWaveState(object param)
        {
            var value = (bool)param;
            // Targets the ocean wave enable flag. The parameter follows the same boxed-bool rule
            // as the other toggles.
            var builder = new SetTinnitusOceanWaveEnableHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram);
            builder = value ? builder.Activate() : builder.Deactivate();
            var command = builder.Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusOceanWaveState()
        {
            // Reads the ocean wave enable flag for the selected program.
            var command = new GetTinnitusOceanWaveEnableHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusOceanWaveStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusOceanWaveSettingState()
        {
            // Sends whichever setting is selected at the moment of execution, not the one shown at
            // construction.
            var command = new SetTinnitusOceanWaveSettingHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram)
                .WithOceanWaveSetting(SelectedTinnitusOceanWaveSetting)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusOceanWaveSettingState()
        {
            // Reads the ocean wave setting. The callback writes its ToString form, not
            // SelectedTinnitusOceanWaveSetting, so the picker is not synced to the device.
            var command = new GetTinnitusOceanWaveSettingHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusOceanWaveSettingStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusOceanWaveSyncState(object param)
        {
            var value = (bool)param;
            // Targets the ocean wave sync flag, switched on or off by the bool parameter.
            var builder = new SetTinnitusOceanWaveSyncHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram);
            builder = value ? builder.Activate() : builder.Deactivate();
            var command = builder.Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusOceanWaveSyncState()
        {
            // Reads the ocean wave sync flag for the selected program.
            var command = new GetTinnitusOceanWaveSyncHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusOceanWaveSyncStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusNoisePresetState()
        {
            // Calls WithTinnitusNoisePresetValue before ForProgram, the reverse of the ocean wave
            // setting builder's call order.
            var command = new SetTinnitusNoisePresetHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).WithTinnitusNoisePresetValue(SelectedTinnitusNoisePreset).ForProgram(_selectedProgram)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusNoisePresetState()
        {
            // Reads the noise preset. As with the other Get commands, the result reaches only the
            // Text property.
            var command = new GetTinnitusNoisePresetHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusNoisePresetStateText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void SetTinnitusMasterGainValue()
        {
            // Sends the configured byte as-is. For example, a ConfiguredTinnitusMasterGainValue of
            // 12 is passed unchanged to WithTinnitusMasterGainValue.
            var command = new SetTinnitusMasterGainHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).WithTinnitusMasterGainValue(ConfiguredTinnitusMasterGainValue).ForProgram(_selectedProgram)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder().AddHiCommand(command).Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetTinnitusMasterGainValue()
        {
            // Reads the master gain for the selected program on the currently selected hearing
            // system.
            var command = new GetTinnitusMasterGainHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).ForProgram(_selectedProgram).Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandProcessedCallback(args =>
                {
                    // On failure neither the text nor ConfiguredTinnitusMasterGainValue changes.
                    if (args.CompletionSuccessful)
                    {
                        GetTinnitusMasterGainValueText = args.CommandResultValue.ToString();
                    }
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }
    }
}
