namespace Foundation.Core.BusinessLayer.Manager
{
    public enum PushNotificationType
    {
        VideoCall
    }
}
