using Foundation.Core.Ui.MVVM;

namespace Foundation.Core.Ui.HiCommands
{
    /// <summary>
    /// Debug view model for the settings of the HiCommand queue.
    /// </summary>
    public class CommandQueueConfigurationViewModel : PropertyChangedHandlerBase
    {
        public string Title => "Command Queue Configuration";
    }
}
