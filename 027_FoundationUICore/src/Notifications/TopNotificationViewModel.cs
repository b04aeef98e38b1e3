using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// A <see cref="NotificationViewModel" /> for top notifications.
    /// </summary>
    public class TopNotificationViewModel : NotificationViewModel
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="TopNotificationViewModel" />.
        /// </summary>
        public TopNotificationViewModel(Foundation.Core.Ui.MVVM.ICommandFactoryService commandFactoryService, IResolveViewForViewModelService resolveViewForViewModelService)
        {
            // The resolver is held through a weak reference, so this model does not keep the
            // service alive.
            CommandFactoryService = commandFactoryService;
            _weakResolveViewForViewModelService = new System.WeakReference<IResolveViewForViewModelService>(resolveViewForViewModelService);
            // Marks this model as a top notification, which tells it apart from other
            // NotificationViewModel kinds.
            NotificationType = NotificationType.Top;
        }
    }
}
