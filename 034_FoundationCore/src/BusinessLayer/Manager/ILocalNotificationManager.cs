namespace Foundation.Core.BusinessLayer.Manager
{
    public interface ILocalNotificationManager
    {
        void ScheduleLocalNotification(LocalNotificationArgs args, out string responseMessage);

        void ClearAllNotifications(out string responseMessage);
    }
}
