namespace Foundation.Core.BusinessLayer.Manager
{
    public enum PermissionStatus
    {
        Denied,
        Granted,
        Restricted
    }
}
