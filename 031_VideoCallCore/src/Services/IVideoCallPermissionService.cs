using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Manager;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;

namespace VideoCall.Core.Services
{
    public interface IVideoCallPermissionService
    {
        Task<Permission> GetVideoCallPermissionsAsync(OperatingSystem operatingSystem);
        Task<Permission> GetAudioCallPermissionsAsync(OperatingSystem operatingSystem);
        void ShowPermissionDenialDialog(Permission permission, Action onDialogOkAction);
    }
}
