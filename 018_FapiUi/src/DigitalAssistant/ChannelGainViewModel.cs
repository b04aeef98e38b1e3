using System.Linq;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.Ui.MVVM;
using System.Windows.Input;
using System.Collections.ObjectModel;
using BleWrapper.Core.Contracts;

namespace Fapi.Ui.DigitalAssistant
{
    /// <summary>
    /// View model for the channel gain screen. Each of its three commands queues one request to the
    /// selected hearing system, and each result arrives later through a callback that replaces one
    /// bound property.
    /// </summary>
    public class ChannelGainViewModel : PropertyChangedHandlerBase
    {
        readonly IHiCommandQueue _hiCommandQueue;
        readonly ICommandFactoryService _commandFactoryService;
        readonly IBleWrapper _bleWrapper;
        
        #region ICommand Properties
         public ICommand GetBroadbandGainLimitCommand { get; set; }

        public ICommand GetGainLimitOffsetsCommand { get; set; }
       
        public ICommand GetPhysicalGainsCommand { get; set; }
        #endregion
        #region Properties
        public string Title { get; set; } = "Channel Gain";

        string _broadbandGainLimit;
        /// <summary>
        /// Gets or sets the broadband gain limit.
        /// </summary>
        /// <value>
        /// The broadband gain limit.
        /// </value>
        public string BroadbandGainLimit
        { get { return _broadbandGainLimit; }
            set { SetValue(ref _broadbandGainLimit, value); }                     
        }

        ObservableCollection<GainValue> _gainLimitOffsets;
        /// <summary>
        /// Gets or sets the gain limit offsets.
        /// </summary>
        /// <value>
        /// The gain limit offsets.
        /// </value>
        public ObservableCollection<GainValue> GainLimitOffsets
        { get { return _gainLimitOffsets; }
            set { SetValue(ref _gainLimitOffsets, value); }
        }

        ObservableCollection<GainValue> _physicalGains;
        /// <summary>
        /// Gets or sets the physical gains.
        /// </summary>
        /// <value>
        /// The physical gains.
        /// </value>
        public ObservableCollection<GainValue> PhysicalGains
        {  get { return  _physicalGains; }
            set {  SetValue(ref _physicalGains, value);  }
        }
        #endregion
        #region Constructor(s)
        public ChannelGainViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService,IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            ResolveCommands();
        }

        #endregion
        #region Commands

        /// <summary>
        /// Commands are created once, in the constructor, after the dependencies are stored,
        /// because the handlers use the builders, the queue and the selected hearing system.
        /// </summary>
        private void ResolveCommands()
        {
            GetBroadbandGainLimitCommand = _commandFactoryService.Create(GetBroadbandGainLimit);
            GetGainLimitOffsetsCommand = _commandFactoryService.Create(GetGainLimitOffsets);
            GetPhysicalGainsCommand= _commandFactoryService.Create(GetPhysicalGains);
        }
        #endregion
        #region Helper Methods
        /// <summary>
        /// Adds hi command to get physical gains
        /// </summary>
        private void GetPhysicalGains()
        {
            // The hearing system is read when the command runs, so the request goes to whichever
            // system is selected at that moment, not at construction.
            var getPhysicalGainsHiCommand = new GetPhysicalGainsHiCommandBuilder()                                                                          
                                            .ForHearingSystem(_bleWrapper.SelectedHearingSystem)                                           
                                            .Build();
            var hiCommandArguments = new HiCommandArgsBuilder()                                                           
                                                .AddHiCommand(getPhysicalGainsHiCommand)
                                                .WithCommandProcessedCallback(PhysicalGainsReceived)
                                                .Build();
            // The command only queues the request; PhysicalGains changes later, when the queue
            // calls PhysicalGainsReceived.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArguments);
        }
        /// <summary>
        /// Callback for get physical gains command.
       /// </summary>
       /// <param name="obj">The object.</param>
        private void PhysicalGainsReceived(HiCommandProcessedArgs<object> obj)
        {
            // Only an exact GainValueCollection is accepted; a subclass or any other result type
            // leaves PhysicalGains unchanged. A null result value would throw here, before the
            // check can reject it.
            if (obj.CommandResultValue.GetType() != typeof(GainValueCollection))
            {
                return;
            }
            // The whole collection is replaced rather than filled in place, so the property setter
            // raises the change notification that rebinds the list.
            PhysicalGains = ResolveGainsCollectionFromResult((GainValueCollection)obj.CommandResultValue);
        }
       /// <summary>
       /// Adds hicommand to get gainlimit offsets
       /// </summary>
        private void GetGainLimitOffsets()
        {
            var getGainLimitOffset = new GetGainLimitOffsetsHiCommandBuilder()
                                    .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                                    .Build();
            var hiCommandArguments = new HiCommandArgsBuilder()
                                        .AddHiCommand(getGainLimitOffset)
                                        .WithCommandProcessedCallback(GainlimitOffsetsReceived)
                                                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArguments);
        }
       /// <summary>
       /// Callback for get gainlimit offsets command
       /// </summary>
       /// <param name="obj">The object.</param>
        private void GainlimitOffsetsReceived(HiCommandProcessedArgs<object> obj)
        {
            // Same exact-type guard as for physical gains: anything other than a
            // GainValueCollection keeps the previous offsets on screen.
            if (obj.CommandResultValue.GetType() != typeof(GainValueCollection))
            {
                return;
            }
            GainLimitOffsets = ResolveGainsCollectionFromResult((GainValueCollection)obj.CommandResultValue);
        }
       /// <summary>
       /// Resolves the gains collection from result.
       /// </summary>
       /// <param name="objCommandResultValue">The object command result value.</param>
       /// <returns></returns>
        private ObservableCollection<GainValue> ResolveGainsCollectionFromResult(GainValueCollection objCommandResultValue)
        {
            // Copies the received gain values into a new observable collection, so each response
            // yields a list separate from the one currently bound.
            return new ObservableCollection<GainValue>(objCommandResultValue.GainValues);
        }
        /// <summary>
        /// Adds hi command to get broadband gainlimit
        /// </summary>
        private void GetBroadbandGainLimit()
        {
            var getBroadbandGainLimit = new GetBroadbandGainLimitHiCommandBuilder()
                                        .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                                        .Build();
            var hiCommandArguments = new HiCommandArgsBuilder()
                                        .AddHiCommand(getBroadbandGainLimit)
                                        .WithCommandProcessedCallback(BroadbandGainLimitReceived)
                                                .Build();
            _hiCommandQueue.EnqueueHiCommand(hiCommandArguments);
        }
       /// <summary>
       /// Callback for get broadband gainlimit command
       /// </summary>
       /// <param name="obj">The object.</param>
        private void BroadbandGainLimitReceived(HiCommandProcessedArgs<object> obj)
        {
            // The result is shown as text whatever its type, with no type check like the channel
            // callbacks have; a null result value clears it.
            BroadbandGainLimit = obj.CommandResultValue?.ToString();           
        }
        #endregion
    }
}
