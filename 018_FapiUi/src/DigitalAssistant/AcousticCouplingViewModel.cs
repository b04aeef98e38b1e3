/*
 * Reads three acoustic-coupling values (ear mold, earhook and vent) from the selected hearing
 * system and shows them per ear for binding in a WPF-style view. Each bound command builds a read
 * request, puts it on the shared command queue and returns at once. The value arrives later
 * through a per-value callback, which writes the left or right string property by the answering
 * aid's side and logs it. The three request paths share only the queue and the BLE wrapper, so
 * they can be invoked in any order and repeated.
 */
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    public class AcousticCouplingViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Shared sink for all three requests; this class only enqueues and never waits, so results
        /// reach it solely through the callbacks passed in the args.
        /// </summary>
        private readonly IHiCommandQueue _hiCommandQueue;
        /// <summary>
        /// Read on every request, not cached, so a change of selected hearing system applies to the
        /// next request.
        /// </summary>
        private readonly IBleWrapper _bleWrapper;

        private ICommand _getEarhookCommand;
        private string _earhookValueLeft;
        private string _earhookValueRight;

        private ICommand _getEarMoldCommand;
        private string _earMoldValueLeft;
        private string _earMoldValueRight;
        private ICommand _getVentCommand;

        private string _ventValueLeft;
        private string _ventValueRight;

        public ICommand GetEarhookCommand
        {
            get { return _getEarhookCommand; }
            set { SetValue(ref _getEarhookCommand, value, "GetEarhookCommand"); }
        }

        /// <summary>
        /// Each value stays null until an answer for that side arrives, so the view shows nothing
        /// before the first read.
        /// </summary>
        public string EarhookValueLeft
        {
            get { return _earhookValueLeft; }
            set { SetValue(ref _earhookValueLeft, value, "EarhookValueLeft"); }
        }

        public string EarhookValueRight
        {
            get { return _earhookValueRight; }
            set { SetValue(ref _earhookValueRight, value, "EarhookValueRight"); }
        }


        public ICommand GetEarMoldCommand
        {
            get { return _getEarMoldCommand; }
            set { SetValue(ref _getEarMoldCommand, value, "GetEarMoldCommand"); }
        }

        public string EarMoldValueLeft
        {
            get { return _earMoldValueLeft; }
            set { SetValue(ref _earMoldValueLeft, value, "EarMoldValueLeft"); }
        }

        public string EarMoldValueRight
        {
            get { return _earMoldValueRight; }
            set { SetValue(ref _earMoldValueRight, value, "EarMoldValueRight"); }
        }

        public ICommand GetVentCommand
        {
            get { return _getVentCommand; }
            set { SetValue(ref _getVentCommand, value, "GetVentCommand"); }
        }

        public string VentValueLeft
        {
            get { return _ventValueLeft; }
            set { SetValue(ref _ventValueLeft, value, "VentValueLeft"); }
        }

        public string VentValueRight
        {
            get { return _ventValueRight; }
            set { SetValue(ref _ventValueRight, value, "VentValueRight"); }
        }


        /// <summary>
        /// Commands are built once here and wrap the private Get methods, so invoking a bound
        /// command sends a fresh request each time.
        /// </summary>
        public AcousticCouplingViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _bleWrapper = bleWrapper;

            GetEarhookCommand = commandFactoryService.Create(GetEarhook);
            GetEarMoldCommand = commandFactoryService.Create(GetEarMold);
            GetVentCommand = commandFactoryService.Create(GetVent);
        }

        /// <summary>
        /// Builds the ear mold read for the hearing system selected at this moment and queues it;
        /// EarMoldReceived is the only place the result is handled.
        /// </summary>
        private void GetEarMold()
        {
            var hiCommand = new GetAcpEarMoldHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            // The forced LowPrioTimed channel and the callback travel together in one args object;
            // a request built without the callback would be sent but its answer never shown.
            var args = new HiCommandArgsBuilder().WithCommandProcessedCallback(EarMoldReceived).AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.LowPrioTimed).Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void EarMoldReceived(HiCommandProcessedArgs<object> obj)
        {
            // The side comes from the aid that answered, not from the request, which targets the
            // whole hearing system.
            var earSide = obj.HeaingAid.Side;

            switch (earSide)
            {
                case Side.Left:
                    // A null result clears the value, and the answer is still logged below.
                    EarMoldValueLeft = obj.CommandResultValue?.ToString();
                    break;
                case Side.Right:
                    EarMoldValueRight = obj.CommandResultValue?.ToString();
                    break;
            }

            // Logged for every answer, including sides matched by neither case; a null result
            // prints as an empty value.
            Log.Message($"EarMold received for EarSide {earSide} with value {obj.CommandResultValue}", "", LogChannels.MainTraceChannels);
        }


        /// <summary>
        /// Same flow as GetEarMold, for the earhook value, answered in EarhookReceived.
        /// </summary>
        private void GetEarhook()
        {
            var hiCommand = new GetAcpEarHookHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            var args = new HiCommandArgsBuilder().WithCommandProcessedCallback(EarhookReceived).AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.LowPrioTimed).Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// Sets EarhookValueLeft or EarhookValueRight, replacing any earlier value for that side.
        /// </summary>
        private void EarhookReceived(HiCommandProcessedArgs<object> obj)
        {
            var earSide = obj.HeaingAid.Side;

            // Same rule as EarMoldReceived: unknown sides are only logged, and a null result
            // clears the value and is still logged.
            switch (earSide)
            {
                case Side.Left:
                    EarhookValueLeft = obj.CommandResultValue?.ToString();
                    break;
                case Side.Right:
                    EarhookValueRight = obj.CommandResultValue?.ToString();
                    break;
            }

            Log.Message($"Earhook received for EarSide {earSide} with value {obj.CommandResultValue}", "", LogChannels.MainTraceChannels);
        }

        /// <summary>
        /// Same flow as GetEarMold, for the vent value, answered in VentReceived.
        /// </summary>
        private void GetVent()
        {
            var hiCommand = new GetAcpVentHiCommandBuilder()
                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                .Build();
            var args = new HiCommandArgsBuilder().WithCommandProcessedCallback(VentReceived).AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.LowPrioTimed).Build();
            _hiCommandQueue.EnqueueHiCommand(args);
        }

        /// <summary>
        /// Sets VentValueLeft or VentValueRight; a repeated read overwrites the previous string for
        /// that side.
        /// </summary>
        private void VentReceived(HiCommandProcessedArgs<object> obj)
        {
            var earSide = obj.HeaingAid.Side;

            // Same rule as EarMoldReceived: unknown sides are only logged, and a null result
            // clears the value and is still logged.
            switch (earSide)
            {
                case Side.Left:
                    VentValueLeft = obj.CommandResultValue?.ToString();
                    break;
                case Side.Right:
                    VentValueRight = obj.CommandResultValue?.ToString();
                    break;
            }

            // Keeps the same log format as the other two callbacks, so traces of all three values
            // can be compared side by side.
            Log.Message($"Vent received for EarSide {earSide} with value {obj.CommandResultValue}", "", LogChannels.MainTraceChannels);
        }
    }
}
