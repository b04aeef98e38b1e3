namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// Passed to the callback that runs when a notification is closed.
    /// </summary>
    public class NotificationShownCallbackArgs
    {
    }
}
