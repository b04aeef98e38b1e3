using System.Collections.Generic;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// A centered notification whose content is built from one view per content view model.
    /// </summary>
    public class CenteredNotificationViewModel : NotificationViewModel
    {
        private IEnumerable<PropertyChangedHandlerBase> _contentViewModels;

        public CenteredNotificationViewModel()
        {
            NotificationType = NotificationType.Centered;
        }

        public IEnumerable<PropertyChangedHandlerBase> ContentViewModels
        {
            get => _contentViewModels;
            set => SetValue(ref _contentViewModels, value);
        }

        /// <summary>
        /// Held weakly; null once the service is gone or when none was set.
        /// </summary>
        public IResolveViewForViewModelService ResolveViewForViewModelService
        {
            get => _weakResolveViewForViewModelService != null
                   && _weakResolveViewForViewModelService.TryGetTarget(out var service) ? service : null;
            set => _weakResolveViewForViewModelService = new System.WeakReference<IResolveViewForViewModelService>(value);
        }
    }
}
