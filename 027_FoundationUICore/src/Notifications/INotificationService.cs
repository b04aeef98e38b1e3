namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// Shows one notification at a time on the current view model.
    /// </summary>
    public interface INotificationService
    {
        void EnqueueNotificationAsync(EnqueueNotificationArgs notificationArgs);

        void EnqueueNotification(EnqueueNotificationArgs notificationArgs);

        EnqueueNotificationArgs GetEnqueuedNotificationArgs();

        void DismissNotification(EnqueueNotificationArgs notificationToDismiss);

        void DismissCurrentNotification();

        void DismissCurrentNotificationAsync();
    }
}
