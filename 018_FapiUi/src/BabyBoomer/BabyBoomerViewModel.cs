/*
 * Lets a user read and change the BabyBoomer and mask mode settings of the hearing system
 * currently selected in the BLE wrapper, through bindable commands and string result properties.
 * Commands take one of two routes. The allowed and enabled reads and the allowed write are built
 * as HI commands and put on the shared command queue, and the reads report back through a
 * processed callback. The availability checks, the enabled write and the mask mode toggle await
 * the system's managers directly. Each result is stored as text in a property whose setter raises
 * change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Manager;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.Models;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.BabyBoomer
{
    using BabyBoomer = Foundation.Core.Models.BabyBoomer;
    using MaskModeManager = BleWrapper.Core.Internals.Manager.MaskModeManager;

    public class BabyBoomerViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Shared queue for the HI command based reads and writes; results come back only through
        /// per-command callbacks.
        /// </summary>
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;

        public IEnumerable<ProgramId> ProgramSlotValues { get; set; }

        private ProgramId _selectedProgramSlotValue;

        public ProgramId SelectedProgramSlotValue
        {
            get { return _selectedProgramSlotValue; }
            set
            {
                SetValue(ref _selectedProgramSlotValue, value);
                // Looks up the program with this id in the first hearing aid's configuration. If
                // any step of that chain is null or no program matches, a new Program carrying
                // only the id is used instead. SingleOrDefault throws if two programs share the
                // id.
                _selectedProgram = HearingSystem?.HearingAids?.FirstOrDefault()?.Configuration?.Programs?.SingleOrDefault(x => x.Id.Equals(value)) ?? new Program{ Id = value};
            } 
        }

        private Program _selectedProgram;

        private string _getBabyBoomerAllowedValue;

        public string GetBabyBoomerAllowedValue
        {
            get { return _getBabyBoomerAllowedValue; }
            set { SetValue(ref _getBabyBoomerAllowedValue, value); }
        }

        private string _getBabyBoomerAvailableValue;

        public string GetBabyBoomerAvailableValue
        {
            get { return _getBabyBoomerAvailableValue; }
            set { SetValue(ref _getBabyBoomerAvailableValue, value); }
        }

        private string _getMaskModeAvailableValue;

        public string GetMaskModeAvailableValue
        {
            get { return _getMaskModeAvailableValue; }
            set { SetValue(ref _getMaskModeAvailableValue, value); }
        }

        private string _getBabyBoomerEnabledValue;

        public string GetBabyBoomerEnabledValue
        {
            get { return _getBabyBoomerEnabledValue; }
            set { SetValue(ref _getBabyBoomerEnabledValue, value); }
        }

        private BabyBoomer _selectedBabyBoomerValue;
        private readonly IBleWrapper _bleWrapper;

        public string Title { get; set; }
        public ICommand SetBabyBoomerEnabledCommand { get; set; }
        public ICommand GetBabyBoomerEnabledCommand { get; set; }
        public ICommand GetBabyBoomerAllowedCommand { get; set; }
        public ICommand GetBabyBoomerAvailableCommand { get; set; }
        public ICommand SetBabyBoomerAllowedCommand { get; set; }
        public ICommand MaskModeFeatureCommand { get; set; }
        public ICommand GetMaskModeAvailableCommand { get; set; }

        public IEnumerable<BabyBoomer> BabyBoomerValues { get; set; }

        public BabyBoomer SelectedBabyBoomerValue
        {
            get { return _selectedBabyBoomerValue; }
            set { SetValue(ref _selectedBabyBoomerValue, value); }
        }

        /// <summary>
        /// Read on every access rather than cached, so each command acts on whichever hearing
        /// system is selected when it runs.
        /// </summary>
        private IBleHearingSystem HearingSystem
        {
            get { return _bleWrapper.SelectedHearingSystem; }
        }

        public BabyBoomerViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            Title = "BabyBoomer/MaskMode";
            ResolveCommands();
            InitValues();
        }

        private void InitValues()
        {
            // Every member of each enum becomes a selectable value, in declaration order.
            BabyBoomerValues = Enum.GetValues(typeof(BabyBoomer)).Cast<BabyBoomer>();
            ProgramSlotValues = Enum.GetValues(typeof(ProgramId)).Cast<ProgramId>();
        }

        private void ResolveCommands()
        {
            SetBabyBoomerEnabledCommand = _commandFactoryService.CreateAsync(SetBabyBoomerEnabled);
            GetBabyBoomerEnabledCommand = _commandFactoryService.Create(GetBabyBoomerEnabled);
            GetBabyBoomerAllowedCommand = _commandFactoryService.Create(GetBabyBoomerAllowed);
            GetBabyBoomerAvailableCommand = _commandFactoryService.CreateAsync(GetBabyBoomerAvailable);
            // The explicit delegate type picks the factory overload whose action receives the
            // command parameter, which SetBabyBoomerAllowed needs as its bool.
            SetBabyBoomerAllowedCommand = _commandFactoryService.Create(new Action<object>(SetBabyBoomerAllowed));
            // Same as above, for the asynchronous overload that takes a parameter.
            MaskModeFeatureCommand = _commandFactoryService.CreateAsync(new Func<object, Task>(ToggleMaskMode));
            GetMaskModeAvailableCommand = _commandFactoryService.CreateAsync(GetMaskModeAvailable);
        }

        private async Task GetMaskModeAvailable()
        {
            // Asks the manager about the master side only; the answer is shown via ToString.
            var available = await HearingSystem.MaskModeManager.IsMaskModeFeatureSupportedAsync(HearingSystem.MasterSide);
            GetMaskModeAvailableValue = available.ToString();
        }

        private async Task ToggleMaskMode(object param)
        {
            // Any parameter that is not a bool, including null, is ignored without feedback.
            if (!(param is bool))
            {
                return;
            }
            // True enables mask mode and false switches it off; no other state is chosen here.
            if ((bool)param)
            {
                await HearingSystem.MaskModeManager.WriteMaskModeStateAsync(MaskModeManager.MaskMode.Enabled);
            }
            else
            {
                await HearingSystem.MaskModeManager.WriteMaskModeStateAsync(MaskModeManager.MaskMode.Off);
            }
        }

        private void SetBabyBoomerAllowed(object param)
        {
            // Same bool guard as in ToggleMaskMode.
            if (!(param is bool))
            {
                return;
            }
            var value = (bool) param;
            var setBabyBoomerAllowedCommand = new SetBabyBoomerAllowedHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .WithBabyBoomerAllowedValue(value)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(setBabyBoomerAllowedCommand)
                .Build();
            // No processed callback is attached, so the outcome of this write is not reflected in
            // any property.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private async Task GetBabyBoomerAvailable()
        {
            var available = await HearingSystem.BabyBoomerManager.IsBabyBoomerFeatureSupportedAsync(HearingSystem.MasterSide);
            GetBabyBoomerAvailableValue = available.ToString();
        }

        private void GetBabyBoomerAllowed()
        {
            var getBabyBoomerAllowedCommand = new GetBabyBoomerAllowedHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getBabyBoomerAllowedCommand)
                .WithCommandProcessedCallback(args =>
                {
                    // Runs when the queue has processed the command; a null args or result sets
                    // the property to null.
                    GetBabyBoomerAllowedValue = args?.CommandResultValue?.ToString();
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetBabyBoomerEnabled()
        {
            var getBabyBoomerEnabledCommand = new GetBabyBoomerEnabledHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .Build();
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getBabyBoomerEnabledCommand)
                .WithCommandProcessedCallback(args =>
                {
                    // Same pattern as the allowed read, storing the enabled result.
                    GetBabyBoomerEnabledValue = args?.CommandResultValue?.ToString();
                })
                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private async Task SetBabyBoomerEnabled()
        {
            // Writes straight through the manager, bypassing the queue; with no selection the
            // enum's default value is written.
            await HearingSystem.BabyBoomerManager.WriteBabyBoomerStateAsync(SelectedBabyBoomerValue);
        }
    }
}
