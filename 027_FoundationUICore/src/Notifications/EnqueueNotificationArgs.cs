using System;

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// One notification to show, with the callback to run when it is closed.
    /// </summary>
    public class EnqueueNotificationArgs
    {
        private Action<NotificationShownCallbackArgs> _onNotificationClosed;

        public EnqueueNotificationArgs(NotificationViewModel notificationViewModel)
        {
            NotificationViewModel = notificationViewModel;
            IsValid = true;
        }

        public NotificationViewModel NotificationViewModel { get; }

        /// <summary>
        /// False once the notification has been dismissed.
        /// </summary>
        public bool IsValid { get; set; }

        public void OnNotificationClosed(Action<NotificationShownCallbackArgs> onNotificationClosed)
        {
            _onNotificationClosed = onNotificationClosed;
        }
    }
}
