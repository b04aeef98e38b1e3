namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// Result of a permission request.
    /// </summary>
    public class Permission
    {
        public Permission(PermissionType type, PermissionStatus status) : this(type, status, false)
        {
        }

        public Permission(PermissionType type, PermissionStatus status, bool userSelectedDoNotAskAgain)
        {
            Type = type;
            Status = status;
            UserSelectedDoNotAskAgain = userSelectedDoNotAskAgain;
        }

        public PermissionType Type { get; }

        public PermissionStatus Status { get; }

        public bool UserSelectedDoNotAskAgain { get; }
    }
}
