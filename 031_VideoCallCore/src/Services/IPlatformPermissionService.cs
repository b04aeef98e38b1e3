namespace VideoCall.Core.Services
{
    public interface IPlatformPermissionService
    {
        int GoToSettingsRequestCode { get; }
        void GoToPlatformPermmsionSettings();
    }
}
