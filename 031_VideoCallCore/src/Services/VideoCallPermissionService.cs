/*
 * Requests the device permissions a call needs in a fixed order and stops at the first one not
 * granted. That Permission is returned so the caller can pass it to ShowPermissionDenialDialog.
 * Video calls ask for microphone, then camera, then phone state, while audio calls skip the
 * camera. On Android the phone-state request is never made. The denial dialog shows localized
 * texts and, on Ok, runs the caller's action and then opens the platform permission settings.
 */
using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Manager;
using OperatingSystem = Foundation.Core.BusinessLayer.Configuration.OperatingSystem;
namespace VideoCall.Core.Services
{
    public class VideoCallPermissionService : IVideoCallPermissionService
    {
        private readonly IPermissionManager _permissionManager;
        private readonly IVideoCallAdapter _videoCallAdapter;
        private readonly IPlatformPermissionService _platformPermissionService;

        public VideoCallPermissionService(IPermissionManager permissionManager, IVideoCallAdapter videoCallAdapter, IPlatformPermissionService platformPermissionService)
        {
            _permissionManager = permissionManager;
            _videoCallAdapter = videoCallAdapter;
            _platformPermissionService = platformPermissionService;
        }

        /// <summary>
        /// The result is either the first permission not granted or the last one requested. For
        /// example, on Android with microphone and camera both granted, the granted camera
        /// permission is returned.
        /// </summary>
        public async Task<Permission> GetVideoCallPermissionsAsync(OperatingSystem operatingSystem)
        {
            Permission microPhonePermission = await GetMicroPhonePermissionAsync();

            if (microPhonePermission.Status != PermissionStatus.Granted)
                return microPhonePermission;

            Permission cameraPermission = await GetCameraPermissionAsync();

            if (cameraPermission.Status != PermissionStatus.Granted || operatingSystem == OperatingSystem.Android)
                return cameraPermission;

            return await GetPhoneStatePermissionAsync();
        }

        /// <summary>
        /// On Android, or when the microphone is denied, the microphone permission is the result;
        /// otherwise the phone-state permission is.
        /// </summary>
        public async Task<Permission> GetAudioCallPermissionsAsync(OperatingSystem operatingSystem)
        {
            Permission microPhonePermission = await GetMicroPhonePermissionAsync();

            if (microPhonePermission.Status != PermissionStatus.Granted || operatingSystem == OperatingSystem.Android)
                return microPhonePermission;

            return await GetPhoneStatePermissionAsync();
        }

        /// <summary>
        /// Any other permission type shows no dialog, and onDialogOkAction is not invoked.
        /// </summary>
        public void ShowPermissionDenialDialog(Permission permission, Action onDialogOkAction)
        {
            switch (permission.Type)
            {
                case PermissionType.PERMISSIONS_CATEGORY_MICROPHONE:
                    ShowGoToSettingsDialog("SetupSelection_Microphone_Title", "SetupSelection_Microphone_Message", onDialogOkAction);
                    break;
                case PermissionType.PERMISSIONS_CATEGORY_PHONE:
                    ShowGoToSettingsDialog("SetupSelection_PhoneState_Title", "SetupSelection_PhoneState_Message", onDialogOkAction);
                    break;
                case PermissionType.CAMERA:
                    ShowGoToSettingsDialog("SetupSelection_Camera_Title", "SetupSelection_Camera_Message", onDialogOkAction);
                    break;
            }
        }

        #region internal_methods

        private Task<Permission> GetMicroPhonePermissionAsync()
        {
            return _permissionManager.RequestPermissionAsync(PermissionType.PERMISSIONS_CATEGORY_MICROPHONE);
        }

        private Task<Permission> GetCameraPermissionAsync()
        {
            return _permissionManager.RequestPermissionAsync(PermissionType.CAMERA);
        }

        private Task<Permission> GetPhoneStatePermissionAsync()
        {
            return _permissionManager.RequestPermissionAsync(PermissionType.PERMISSIONS_CATEGORY_PHONE);
        }

        /// <summary>
        /// The second button text is empty. The Ok callback runs the caller's action before leaving
        /// for platform settings.
        /// </summary>
        private void ShowGoToSettingsDialog(string title, string message, Action onDialogOkAction)
        {
            _videoCallAdapter.ShowDialogBox(_videoCallAdapter.GetLocalizedString(title), _videoCallAdapter.GetLocalizedString(message), _videoCallAdapter.GetLocalizedString("Ok"), string.Empty, () =>
            {
                onDialogOkAction?.Invoke();
                GoToPlatformSettings();
            });
        }

        private void GoToPlatformSettings()
        {
            _platformPermissionService.GoToPlatformPermmsionSettings();
        }

        #endregion
    }
}
