/*
 * Defines a view model that inherits property-change support from its base class but holds no
 * state and exposes no properties or commands.
 */
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.DataStructures.ChannelGain;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    public class DataLoggingViewModel : PropertyChangedHandlerBase
    {
        #region Constructor(s)
        public DataLoggingViewModel()
        {
        }

        #endregion
    }
}
