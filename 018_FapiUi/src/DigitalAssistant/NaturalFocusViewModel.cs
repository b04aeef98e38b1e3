/*
 * Exposes three UI commands that each build a single request for the hearing system selected on
 * the BLE wrapper, wrap it in command args and put it on the shared command queue. The two read
 * requests register processed callbacks that turn the reply into text for the bound properties
 * NaturalFocusAvailable and NaturalFocusStrengthPreset. The write request sends whatever preset is
 * currently selected and registers no callback, so this class never shows its outcome. The list of
 * selectable presets is filled once, in the constructor, from the enum.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.DataStructures.NaturalFocus;
using Foundation.Core.Ui.MVVM;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.DataStructures;

namespace Fapi.Ui.DigitalAssistant
{
    public class NaturalFocusViewModel : PropertyChangedHandlerBase
    {
        #region Fields

        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Holds the preset the set command sends; until the UI assigns one it is the enum's
        /// default value.
        /// </summary>
        private NaturalFocusStrengthPreset _selectedNaturalFocusStrengtPresethValue;
        private string _naturalFocusAvailable;
        private string _naturalFocusStrengthPreset;
        private readonly IBleWrapper _bleWrapper;

        #endregion

        #region Commands

        /// <summary>
        /// Assigned once by ResolveCommands in the constructor; the public setters allow them to be
        /// replaced later.
        /// </summary>
        public ICommand GetNaturalFocusStrengthPresetCommand { get; set; }

        public ICommand SetNaturalFocusStrengthPresetCommand { get; set; }

        public ICommand GetNaturalFocusAvailableCommand { get; set; }

        #endregion

        #region Public properties

        public NaturalFocusStrengthPreset SelectedNaturalFocusStrengtPresethValue
        {
            get { return _selectedNaturalFocusStrengtPresethValue; }
            set { SetValue(ref _selectedNaturalFocusStrengtPresethValue, value, nameof(SelectedNaturalFocusStrengtPresethValue)); }
        }

        /// <summary>
        /// Holds every value of the enum, in the order Enum.GetValues returns them, and is not
        /// changed after construction.
        /// </summary>
        public ObservableCollection<NaturalFocusStrengthPreset> NaturalFocuStrengthPresetValues { get; set; }

        public string NaturalFocusAvailable
        {
            get { return _naturalFocusAvailable; }
            set { SetValue(ref _naturalFocusAvailable, value, nameof(NaturalFocusAvailable)); }
        }

        public string NaturalFocusStrengthPreset
        {
            get { return _naturalFocusStrengthPreset; }
            set { SetValue(ref _naturalFocusStrengthPreset, value, nameof(NaturalFocusStrengthPreset)); }
        }

        #endregion

        /// <summary>
        /// The hearing system is read from the BLE wrapper each time a command runs, not here, so a
        /// change of selection after construction still takes effect.
        /// </summary>
        public NaturalFocusViewModel(IHiCommandQueue hiCommandQueue,
                                ICommandFactoryService commandFactoryService,
                                IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;

            ResolveCommands();
            ResolveValues();
        }

        private void ResolveValues()
        {
            var naturalFocusPresetValues = Enum.GetValues(typeof (Foundation.Core.BusinessLayer.DataStructures.NaturalFocus.NaturalFocusStrengthPreset))
                                   .Cast<Foundation.Core.BusinessLayer.DataStructures.NaturalFocus.NaturalFocusStrengthPreset>();
            NaturalFocuStrengthPresetValues = new ObservableCollection<NaturalFocusStrengthPreset>(naturalFocusPresetValues);
        }


        private void ResolveCommands()
        {
            GetNaturalFocusAvailableCommand = _commandFactoryService.Create(GetNaturalFocusAvailable);
            GetNaturalFocusStrengthPresetCommand = _commandFactoryService.Create(GetNaturalFocusStrengthPreset);
            SetNaturalFocusStrengthPresetCommand = _commandFactoryService.Create(SetNaturalFocusStrengthPreset);
        }

        /// <summary>
        /// The selected value is read when the command runs; because no callback is attached, the
        /// NaturalFocusStrengthPreset text stays as it was until the get command is run again.
        /// </summary>
        private void SetNaturalFocusStrengthPreset()
        {

            var hiCommand = new SetNaturalFocusStrengthPresetHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .WithNaturalFocus(SelectedNaturalFocusStrengtPresethValue)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        /// <summary>
        /// Enqueuing only starts the request; the text property changes when the queue invokes the
        /// processed callback with the reply.
        /// </summary>
        private void GetNaturalFocusStrengthPreset()
        {
            var hiCommand = new GetNaturalFocusStrengthPresetHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            // The lambda routes the processed args into NaturalFocusStrengthPresetReceived, which
            // sets the displayed text.
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(x => NaturalFocusStrengthPresetReceived(x))
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void NaturalFocusStrengthPresetReceived(HiCommandProcessedArgs<object> obj)
        {
            // Shows the reply as text; a null CommandResultValue clears it.
            NaturalFocusStrengthPreset = obj.CommandResultValue?.ToString();
        }

        /// <summary>
        /// Follows the same build, wrap and enqueue steps as the preset read, with a different
        /// builder and callback.
        /// </summary>
        private void GetNaturalFocusAvailable()
        {
            var hiCommand = new GetNaturalFocusAvailableHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(x => NaturalFocusAvailableReceived(x))
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        /// <summary>
        /// Like the preset handler, it stores the reply as text and clears the property when
        /// CommandResultValue is null.
        /// </summary>
        private void NaturalFocusAvailableReceived(HiCommandProcessedArgs<object> obj)
        {
            NaturalFocusAvailable = obj.CommandResultValue?.ToString();
        }
    }
}
