namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// A view model that can show a notification.
    /// </summary>
    public interface INotificationSupport
    {
        NotificationViewModel NotificationViewModel { get; set; }
    }
}
