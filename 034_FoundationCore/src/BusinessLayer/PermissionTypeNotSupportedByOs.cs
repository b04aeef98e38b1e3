using System;
using Foundation.Core.BusinessLayer.Manager;

namespace Foundation.Core.BusinessLayer
{
    public class PermissionTypeNotSupportedByOs : Exception
    {
        public PermissionTypeNotSupportedByOs(PermissionType permissionType)
            : base($"Permission type {permissionType} is not supported by this operating system.")
        {
            PermissionType = permissionType;
        }

        public PermissionType PermissionType { get; }
    }
}
