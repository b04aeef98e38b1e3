/*
 * Backs a screen for reading and writing class-based frequency offsets, plus commands for enabling
 * the feature and freezing it to one class. It builds a flat list of grid rows from every property
 * of ClassBasedFrequencyOffsetDto crossed with every nonzero ClassBasedFrequencyBands value. Each
 * row is named "Property__Band". Get commands enqueue a read for the selected hearing system, and
 * a shared callback writes the returned numbers into the matching rows. Set commands turn the
 * filled rows back into a DTO and enqueue it. Building the names and parsing them both use
 * _propertySeperator, so the two steps must stay in step.
 */
namespace Fapi.Ui.DigitalAssistant
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Input;

    using Foundation.Core.BusinessLayer;
    using Foundation.Core.BusinessLayer.DataStructures.ClassBasedFrequencyShaping;
    using Foundation.Core.BusinessLayer.HiCommands;
    using Foundation.Core.BusinessLayer.HiCommands.Builder;
    using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
    using Foundation.Core.BusinessLayer.Logger;
    using Foundation.Core.Ui.MVVM;

    using global::BleWrapper.Core.Contracts;

    /// <summary>
    /// Every command reads _bleWrapper.SelectedHearingSystem when it runs, not at construction, so
    /// changing the selected system between calls sends later commands to the new one.
    /// </summary>
    public class CbfsViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;

        private readonly ICommandFactoryService _commandFactoryService;

        /// <summary>
        /// Picker selection for the freeze command; CbfsClass.None makes ApplyCbfsFreeze do
        /// nothing.
        /// </summary>
        private CbfsClass _cbfsFreezeClassSelectedValue;

        /// <summary>
        /// Holds the device reply as text from ToString(), or null when the reply value is null, so
        /// bindings see a string rather than a bool.
        /// </summary>
        private string _isCbfsEnabled;

        private readonly IBleWrapper _bleWrapper;

        public ICommand ToggleCbfsCommand { get; set; }

        public ICommand GetCbfsEnableCommand { get; set; }

        public ICommand GetCbfsCr1OffsetCommand { get; set; }

        public ICommand SetCbfsCr1OffsetCommand { get; set;}

        public ICommand GetCbfsCr2OffsetCommand { get; set; }

        public ICommand SetCbfsCr2OffsetCommand { get; set;}

        public ICommand GetCbfsGainOffsetCommand { get; set;}

        public ICommand SetCbfsGainOffsetCommand { get; set;}

        public ICommand ApplyCbfsFreezeCommand { get; set;}

        /// <summary>
        /// Row names written by FillEmptyCbfsData are parsed by ResolveCbfsFromList and matched by
        /// CbfsDataReceived, so any change to their format must be made in all three places.
        /// </summary>
        public ObservableCollection<CbfsDisplayProperty> CbfsData { get; set; }

        public CbfsClass CbfsFreezeClassSelectedValue
        {
            get => _cbfsFreezeClassSelectedValue;
            set => SetValue(ref _cbfsFreezeClassSelectedValue, value);
        }

        public ObservableCollection<CbfsClass> CbfsFreezeClassValues { get; set; }
        public string IsCbfsEnabled
        {
            get => _isCbfsEnabled;
            set => SetValue(ref _isCbfsEnabled, value);
        }

        /// <summary>
        /// Joins property name and band name; for a property P and band B the row is "P__B", and
        /// the Split in ResolveCbfsFromList relies on neither name containing this text.
        /// </summary>
        private readonly string _propertySeperator = "__";

        public CbfsViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService,
                             IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // Rows are created once here with blank values; later reads overwrite FrequencyValue
            // on these same row objects instead of adding rows.
            ResolveCommands();
            FillEmptyCbfsData();
            FillPickerValues();
        }

        private void FillPickerValues()
        {
            // Lists every CbfsClass member including None, which the freeze command treats as no
            // selection.
            IEnumerable<CbfsClass> values = Enum.GetValues(typeof(CbfsClass)).Cast<CbfsClass>();
            CbfsFreezeClassValues = new ObservableCollection<CbfsClass>(values);
        }

        private void FillEmptyCbfsData()
        {
            CbfsData = new ObservableCollection<CbfsDisplayProperty>();
            var cbfsClass = new ClassBasedFrequencyOffsetDto();
            // GetRuntimeProperties returns all properties of the DTO, each of which becomes one
            // group of rows.
            IEnumerable<PropertyInfo> cbfsBands = cbfsClass.GetType().GetRuntimeProperties();
            IEnumerable<ClassBasedFrequencyBands> bands =
                Enum.GetValues(typeof(ClassBasedFrequencyBands)).Cast<ClassBasedFrequencyBands>();

            foreach (PropertyInfo bandProperty in cbfsBands)
            {
                foreach (ClassBasedFrequencyBands band in bands)
                {
                    // Band value 0 never gets a row; with 3 properties and a band enum of zero
                    // plus 4 other members, 3 × 4 = 12 rows are created.
                    if (band != 0)
                    {
                        var item = new CbfsDisplayProperty();
                        item.FrequencyBandName = $"{bandProperty.Name}{_propertySeperator}{band.ToString()}";
                        // An empty value marks the cell as unset; ResolveCbfsFromList skips it, so
                        // Set commands send only the cells the user filled.
                        item.FrequencyValue = string.Empty;
                        CbfsData.Add(item);
                    }
                }
            }
        }

        private void ResolveCommands()
        {
            // ToggleCbfsCommand is the only command that receives the view's parameter; the others
            // wrap parameterless methods.
            GetCbfsEnableCommand = _commandFactoryService.Create(GetCbfsEnabledState);
            ToggleCbfsCommand = _commandFactoryService.Create(new Action<object>(ToggleCbfsEnabledState));
            GetCbfsCr1OffsetCommand = _commandFactoryService.Create(GetCbfsCr1Offset);
            GetCbfsCr2OffsetCommand = _commandFactoryService.Create(GetCbfsCr2Offset);
            GetCbfsGainOffsetCommand = _commandFactoryService.Create(GetCbfsGainOffset);
            SetCbfsCr1OffsetCommand = _commandFactoryService.Create(SetCbfsCr1Offset);
            SetCbfsCr2OffsetCommand = _commandFactoryService.Create(SetCbfsCr2Offset);
            SetCbfsGainOffsetCommand = _commandFactoryService.Create(SetCbfsGainOffset);
            ApplyCbfsFreezeCommand = _commandFactoryService.Create(ApplyCbfsFreeze);
        }

        private void ApplyCbfsFreeze()
        {
            // With no class selected nothing is enqueued.
            if (CbfsFreezeClassSelectedValue == CbfsClass.None)
            {
                return;
            }

            // Make Command.
            var cbfsFreezeCommand = new SetCbfsFreezeUnfreezeHiCommandBuilder()
                                   .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                                   .WithCbfsClass(CbfsFreezeClassSelectedValue)
                                   .Build();

            // Enqueue Command.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(cbfsFreezeCommand)
                                        .Build();
            // No processed callback is attached, so the outcome of the freeze is not reflected in
            // this view model.
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// Builds a fresh DTO from the filled rows; for rows "P__B"="5" and "P__C"="" the result
        /// holds P = {B: 5}, and other properties keep whatever the DTO constructor gives them.
        /// </summary>
        private ClassBasedFrequencyOffsetDto ResolveCbfsFromList()
        {
            var dto = new ClassBasedFrequencyOffsetDto();

            foreach (CbfsDisplayProperty cbfs in CbfsData)
            {
                if (cbfs.FrequencyValue.Equals(string.Empty))
                {
                    continue;
                }
                // Index 0 is the DTO property name and index 1 the band name, matching the order
                // used in FillEmptyCbfsData.
                string[] strSplit = cbfs.FrequencyBandName.Split(new[]{_propertySeperator}, StringSplitOptions.None);
                string className = strSplit[0];
                string cbfsBandName = strSplit[1];
                // Any non-empty text that is not an integer is logged and skipped like a blank cell.
                if (!int.TryParse(cbfs.FrequencyValue, out int cbfsBandValue))
                {
                    Log.Message($"Skipping non-integer value for {cbfs.FrequencyBandName}");
                    continue;
                }

                // Band names come from the enum's own ToString in FillEmptyCbfsData, so they parse
                // back to the same members.
                ClassBasedFrequencyBands cbfsBand =
                    (ClassBasedFrequencyBands)Enum.Parse(typeof (ClassBasedFrequencyBands), cbfsBandName);

                Log.Message(
                    $"ClassName - {className}; CbfsBandName - {cbfsBandName}; CbfsBandValue - {cbfsBandValue}");

                // Looks up the property by the name stored in the row, the same property set that
                // produced the rows.
                PropertyInfo cbfsClass = typeof(ClassBasedFrequencyOffsetDto).GetRuntimeProperty(className);
                // The first filled row of a class creates the dictionary; later rows of that class
                // read it back through GetValue and add to it.
                var cbfsOffsetClass =
                    (IDictionary<ClassBasedFrequencyBands, int>)cbfsClass.GetValue(dto) ??
                            new Dictionary<ClassBasedFrequencyBands, int>();

                // Each band appears once per class in the rows, so Add sees no duplicate key from
                // rows built by FillEmptyCbfsData.
                cbfsOffsetClass.Add(cbfsBand, cbfsBandValue);

                // Writing back is needed when the dictionary was just created; for an existing one
                // it stores the same instance.
                cbfsClass.SetValue(dto, cbfsOffsetClass);
            }

            return dto;
        }

        private void SetCbfsCr1Offset()
        {
            // Cr1, Cr2 and gain writes send the same grid contents and differ only in the command
            // builder used.
            ClassBasedFrequencyOffsetDto dto = ResolveCbfsFromList();

            // Make Command.
            var command = new SetCbfsCr1OffsetHiCommandBuilder()
                             .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                             .WithClassBasedFrequencyOffsetDto(dto)
                             .Build();

            // Enqueue Command.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void SetCbfsCr2Offset()
        {
            ClassBasedFrequencyOffsetDto dto = ResolveCbfsFromList();

            // Make Command.
            var command = new SetCbfsCr2OffsetHiCommandBuilder()
                             .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                             .WithClassBasedFrequencyOffsetDto(dto)
                             .Build();

            // Enqueue Command.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void SetCbfsGainOffset()
        {
            ClassBasedFrequencyOffsetDto dto = ResolveCbfsFromList();

            // Make Command.
            var command = new SetCbfsGainOffsetHiCommandBuilder()
                             .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                             .WithClassBasedFrequencyOffsetDto(dto)
                             .Build();

            // Enqueue Command.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void GetCbfsCr1Offset()
        {
            var command = new GetCbfsCr1OffsetHiCommandBuilder()
                              .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                              .Build();

            // All three Get commands share CbfsDataReceived, so a reply from any of them fills the
            // same rows.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .WithCommandProcessedCallback(CbfsDataReceived)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void GetCbfsCr2Offset()
        {
            var command = new GetCbfsCr2OffsetHiCommandBuilder()
                             .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                             .Build();

            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .WithCommandProcessedCallback(CbfsDataReceived)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void GetCbfsGainOffset()
        {
            var command = new GetCbfsGainOffsetHiCommandBuilder()
                              .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                              .Build();

            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .WithCommandProcessedCallback(CbfsDataReceived)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void CbfsDataReceived(HiCommandProcessedArgs<object> obj)
        {
            // The type check is exact, so a result of any other type, including a derived type,
            // leaves the grid unchanged.
            if (obj.CommandResultValue.GetType() != typeof(ClassBasedFrequencyOffsetDto))
            {
                return;
            }
            var dto = (ClassBasedFrequencyOffsetDto)obj.CommandResultValue;

            IEnumerable<PropertyInfo> cbfsClasses = dto.GetType().GetRuntimeProperties();

            foreach (PropertyInfo cbfsOffsetClass in cbfsClasses)
            {
                // Each DTO property is treated as a band-to-offset dictionary and its entries are
                // copied into the grid.
                foreach (KeyValuePair<ClassBasedFrequencyBands, int> frequencyName in (IDictionary<ClassBasedFrequencyBands, int>)cbfsOffsetClass.GetValue(dto))
                {
                    // Band 0 has no row, so it is skipped here as well.
                    if (frequencyName.Key != 0)
                    {
                        // Finds the row by its composed name; for property P with entry {B: 7},
                        // row "P__B" becomes "7", and rows missing from the reply keep their
                        // earlier text.
                        CbfsData.First(x => x.FrequencyBandName.Equals($"{cbfsOffsetClass.Name}{_propertySeperator}{frequencyName.Key}")).FrequencyValue = frequencyName.Value.ToString();
                    }
                }
            }
        }

        private void GetCbfsEnabledState()
        {
            var command = new GetCbfsEnableHiCommandBuilder()
                                        .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                                        .Build();
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(command)
                                        .WithCommandProcessedCallback(CbfsEnabledStateReceived)
                                        .Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void CbfsEnabledStateReceived(HiCommandProcessedArgs<object> obj)
        {
            // Stores whatever the Get-enable reply yields as text; no conversion to a bool is
            // done.
            IsCbfsEnabled = obj.CommandResultValue?.ToString();
        }

        private void ToggleCbfsEnabledState(object param)
        {
            // Only a bool parameter sends a command; anything else, including null or a boxed
            // non-bool from the view, is ignored.
            if (!(param is bool))
            {
                return;
            }
            // The parameter's value picks Enable or Disable on the builder before it is built.
            var isActivated = (bool)param;
            var commandBuilder = new SetCbfsEnableHiCommandBuilder()
                                .ForHearingSystem(_bleWrapper.SelectedHearingSystem);

            if (isActivated)
            {
                commandBuilder = commandBuilder.Enable();
            }
            else
            {
                commandBuilder = commandBuilder.Disable();
            }
            
            SetCbfsEnableHiCommand hiCommand = commandBuilder.Build();

            // Enqueue Command.
            HiCommandArgs<object> args = new HiCommandArgsBuilder()
                                        .AddHiCommand(hiCommand)
                                        .Build();
            // No processed callback is attached, so IsCbfsEnabled is not refreshed by this
            // command; GetCbfsEnableCommand must be run to read the new state.
            _hiCommandQueue.EnqueueHiCommand(args);
        }
    }
}
