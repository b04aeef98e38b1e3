using System;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// Base of the notification view models a view model supporting notifications shows.
    /// </summary>
    public class NotificationViewModel : PropertyChangedHandlerBase
    {
        private NotificationType _notificationType;

        protected WeakReference<IResolveViewForViewModelService> _weakResolveViewForViewModelService;

        public ICommandFactoryService CommandFactoryService { get; set; }

        public NotificationType NotificationType
        {
            get => _notificationType;
            set => SetValue(ref _notificationType, value);
        }
    }
}
