/*
 * Reads two values, operation time and brand identifier, from the selected hearing system and
 * exposes them as bindable strings. The constructor wires each public command to a private method
 * that builds one hi command, attaches a result callback and hands the pair to the shared queue.
 * The callback later writes the result's string form into the matching property. Until a callback
 * runs, both properties stay null.
 */
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    public class FwSystemConfigurationViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Backing fields for the bindable properties; they change only through the property
        /// setters.
        /// </summary>
        private string _brandIdentifier;
        private string _operationTime;
        private readonly IBleWrapper _bleWrapper;

        public ICommand GetOperationTimeCommand { get; set; }
        public ICommand GetBrandIdentifierCommand { get; set; }

        public string BrandIdentifier
        {
            get { return _brandIdentifier; }
            set
            {
                SetValue(ref _brandIdentifier, value, nameof(BrandIdentifier));
            }
        }

        public string OperationTime
        {
            get { return _operationTime; }
            set
            {
                SetValue(ref _operationTime, value, nameof(OperationTime));
            }
        }

        public FwSystemConfigurationViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            // The commands are assigned here, so they exist before any view binds to them.
            ResolveCommands();
        }

        private void ResolveCommands()
        {
            GetBrandIdentifierCommand = _commandFactoryService.Create(GetBrandIdentifier);
            GetOperationTimeCommand = _commandFactoryService.Create(GetOperationTime);
        }

        private void GetOperationTime()
        {
            // SelectedHearingSystem is read each time the command runs, so the request targets
            // whichever system is selected at that moment.
            var getSystemOperationTimeHiCommand =
                new GetSystemOperationTimeHiCommandBuilder()
                    .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                    .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getSystemOperationTimeHiCommand)
                .WithCommandProcessedCallback(OperationTimeReceived)
                .Build();

            // Enqueuing does not wait for the result; OperationTime changes only when the queue
            // invokes OperationTimeReceived.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void OperationTimeReceived(HiCommandProcessedArgs<object> obj)
        {
            // A null result value clears the shown value. The
            // property setter raises change notification through SetValue.
            OperationTime = obj.CommandResultValue?.ToString();
        }

        private void GetBrandIdentifier()
        {
            var getBrandIdentifierHiCommand = new GetBrandIdentifierHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(getBrandIdentifierHiCommand)
                .WithCommandProcessedCallback(BrandIdentifierReceived)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void BrandIdentifierReceived(HiCommandProcessedArgs<object> obj)
        {
            // Any non-null result is shown through its ToString form, so the text depends on the
            // result's runtime type.
            BrandIdentifier = obj.CommandResultValue?.ToString();
        }
    }
}
