namespace Foundation.Core.BusinessLayer.Manager
{
    /// <summary>
    /// The permissions the app asks for. The value is used as the request code.
    /// </summary>
    public enum PermissionType
    {
        CAMERA,
        PERMISSIONS_CATEGORY_CONTACTS,
        PERMISSIONS_CATEGORY_LOCATION,
        PERMISSIONS_CATEGORY_MICROPHONE,
        PERMISSIONS_CATEGORY_STORAGE,
        PERMISSIONS_CATEGORY_PHONE,
        PERMISSIONS_CATEGORY_ACTIVITYRECOGNITION
    }
}
