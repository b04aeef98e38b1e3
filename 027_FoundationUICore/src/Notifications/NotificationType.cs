namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// Where a notification is shown.
    /// </summary>
    public enum NotificationType
    {
        Top,
        Centered
    }
}
