using System;
using System.Threading;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.UnknownStepInputs
{
    /// <summary>
    /// View model for the unknown-step page: reads the fitting-parameter and hearing-instrument
    /// description values once or every 45 seconds, shows the values per side, and, as the
    /// registered <see cref="IUnknownStepCallback"/>, lists every raw value that matched no step.
    /// </summary>
    public class UnknownStepValueViewModel : PropertyChangedHandlerBase, IUnknownStepCallback
    {
        private static readonly TimeSpan ContinuousReadInterval = TimeSpan.FromSeconds(45);

        private readonly IHiCommandQueue _hiCommandQueue;
        // The hearing system is looked up when a read starts: the BLE layer itself needs this
        // view model (as its unknown-step callback) when it is created.
        private static IBleWrapper BleWrapper => Foundation.Core.BusinessLayer.Locator.BasicLocator.CurrentBasic.Resolve<IBleWrapper>();
        private readonly object _lock = new object();
        private Timer _continuousReadTimer;
        private bool _canStartContinuousExecution = true;
        private string _leftIsieData = string.Empty;
        private string _rightIsieData = string.Empty;
        private string _receivedIsieCallbackData = string.Empty;

        public ICommand TriggerCommunicationCommand { get; }
        public ICommand StartContinuousCommunicationCommand { get; }
        public ICommand StopContinuousCommunicationCommand { get; }

        public bool CanStartContinuousExecution
        {
            get => _canStartContinuousExecution;
            set => SetValue(ref _canStartContinuousExecution, value);
        }

        public string LeftIsieData
        {
            get => _leftIsieData;
            set => SetValue(ref _leftIsieData, value);
        }

        public string RightIsieData
        {
            get => _rightIsieData;
            set => SetValue(ref _rightIsieData, value);
        }

        public string ReceivedIsieCallbackData
        {
            get => _receivedIsieCallbackData;
            set => SetValue(ref _receivedIsieCallbackData, value);
        }

        public UnknownStepValueViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService)
        {
            _hiCommandQueue = hiCommandQueue;
            TriggerCommunicationCommand = commandFactoryService.Create(TriggerCommunication);
            StartContinuousCommunicationCommand = commandFactoryService.Create(StartContinuousCommunication);
            StopContinuousCommunicationCommand = commandFactoryService.Create(StopContinuousCommunication);
        }

        private void TriggerCommunication()
        {
            var readFittingParameters = new GetExperienceLevelHiCommandBuilder()
                .ForHearingSystem(BleWrapper.SelectedHearingSystem)
                .Build();
            var readInstrumentDescription = new GetHiShellTypeHiCommandBuilder()
                .ForHearingSystem(BleWrapper.SelectedHearingSystem)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(new HiCommandArgsBuilder()
                .AddHiCommand(readFittingParameters)
                .WithCommandProcessedCallback(args => ShowReadValue("FittingParameters", args))
                .Build());
            _hiCommandQueue.EnqueueHiCommand(new HiCommandArgsBuilder()
                .AddHiCommand(readInstrumentDescription)
                .WithCommandProcessedCallback(args => ShowReadValue("GeneralHearingInstrumentDescription", args))
                .Build());
        }

        private void ShowReadValue(string service, HiCommandProcessedArgs<object> args)
        {
            var line = $"{DateTime.Now:HH:mm:ss} {service}: {(args.CompletionSuccessful ? args.CommandResultValue : "failed")}\n";
            if (args.HeaingAid?.Side == Side.Left)
            {
                LeftIsieData += line;
            }
            else if (args.HeaingAid?.Side == Side.Right)
            {
                RightIsieData += line;
            }
        }

        private void StartContinuousCommunication()
        {
            lock (_lock)
            {
                if (_continuousReadTimer != null)
                {
                    return;
                }

                // The first read happens one interval after the start, as the page says.
                _continuousReadTimer = new Timer(_ => TriggerCommunication(), null, ContinuousReadInterval, ContinuousReadInterval);
            }

            CanStartContinuousExecution = false;
        }

        private void StopContinuousCommunication()
        {
            lock (_lock)
            {
                _continuousReadTimer?.Dispose();
                _continuousReadTimer = null;
            }

            CanStartContinuousExecution = true;
        }

        public void UnknownStepReceived(FapiParameterID parameterId, int rawValue)
        {
            ReceivedIsieCallbackData += $"{DateTime.Now:HH:mm:ss} {parameterId}: {rawValue}\n";
        }
    }
}
