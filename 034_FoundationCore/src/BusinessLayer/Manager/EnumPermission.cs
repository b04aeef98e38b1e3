using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    [Obsolete("Use PermissionType with IPermissionManager.RequestPermissionAsync instead.")]
    public enum EnumPermission
    {
        Camera,
        Contacts,
        Location,
        Microphone,
        Storage,
        PhoneState
    }
}
