/*
 * Checks and requests Android runtime permissions for PermissionType values, each mapped to one or
 * more manifest permission strings. RequestPermissionAsync stores the requested strings and type,
 * asks the current activity, and awaits a TaskCompletionSource. That source is completed either by
 * OnPermissionRequestResult, which the activity's result callback must forward, or by the
 * cancellation token. These fields hold one request at a time, so a second request replaces the
 * first one's source and strings. AskPermission and OnRequestPermissionsResult form an older,
 * event-based pair that shares only the activity context with the newer path.
 */
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.Content;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;
using Foundation.Core.BusinessLayer.Utilities;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Permission = Foundation.Core.BusinessLayer.Manager.Permission;
using Environment = System.Environment;

namespace Foundation.Droid.ApplicationLayer.Manager
{
    public class PermissionManager : IPermissionManager
    {
        private readonly PermissionGroup _permissionCategory;
        private event EventHandler<RequestPermissionResultEventArgs> PermissionEventHandler;
        private TaskCompletionSource<Permission> _requestPermissionTaskCompletionSource;
        /// <summary>
        /// Starts empty so the result handler can compare against it before any request. Later it
        /// holds the strings of the latest request, and incoming results must match them in order.
        /// </summary>
        private string[] _requestedPermissionsStrings;
        private PermissionType _requestedPermissionType;
        private Activity _activity;

        public PermissionManager()
        {
            _permissionCategory = new PermissionGroup();
            _requestedPermissionsStrings = new string[] { };
        }

        /// <summary>
        /// A type counts as granted only when every mapped string is granted, so storage needs both
        /// read and write. A type with no mapping throws from ToPermissionStrings.
        /// </summary>
        public PermissionStatus GetPermissionStatus(PermissionType permissionType)
        {
            var permissions = ToPermissionStrings(permissionType);
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                bool allGranted = permissions.All(permission => PermissionChecker.CheckSelfPermission(Android.App.Application.Context, permission) == PermissionChecker.PermissionGranted);
                return allGranted ? PermissionStatus.Granted : PermissionStatus.Denied;
            }
            else
            {
                var allGranted = permissions.All(permission => Android.App.Application.Context.CheckSelfPermission(permission) == Android.Content.PM.Permission.Granted);
                return allGranted ? PermissionStatus.Granted : PermissionStatus.Denied;
            }
        }

        public async Task<Permission> RequestPermissionAsync(PermissionType permissionType, CancellationToken cancellationToken)
        {
            _activity = (Activity)AppData.ActivityContext;

            // An already granted type returns without showing anything. Below version M the call
            // returns Granted even when this check failed, and no dialog is shown.
            if (GetPermissionStatus(permissionType) == PermissionStatus.Granted)
                return new Permission(permissionType, PermissionStatus.Granted);

            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
                return new Permission(permissionType, PermissionStatus.Granted);

            // The source is created before the token is registered so the cancel action has
            // something to complete. If the token is already cancelled, Register runs the action
            // at once, and the await returns Restricted even though the dialog is still requested.
            _requestPermissionTaskCompletionSource = new TaskCompletionSource<Permission>();
            var registration = cancellationToken.Register(PermissionRequestExceededTimeout(permissionType));

            _requestedPermissionsStrings = ToPermissionStrings(permissionType);
            _requestedPermissionType = permissionType;

            // The request code is the numeric PermissionType, but the result path never checks it.
            _activity.RequestPermissions(_requestedPermissionsStrings, (int)permissionType);

            var result = await _requestPermissionTaskCompletionSource.Task;

            registration.Dispose();
            return result;
        }

        /// <summary>
        /// Builds the cancel action. Because both paths use TrySetResult, whichever of cancellation
        /// and the user's answer comes first becomes the result, and the later one is dropped.
        /// </summary>
        private Action PermissionRequestExceededTimeout(PermissionType permissionType)
        {
            return () =>
            {
                Log.Error($"{permissionType} permission request was not answered in time.");
                _requestPermissionTaskCompletionSource.TrySetResult(new Permission(permissionType, PermissionStatus.Restricted));
            };
        }

        public void OnPermissionRequestResult(string[] permissions, int[] grantResults)
        {
            // Forwards with request code 0 and casts each raw grant value to Android's Permission
            // enum.
            OnPermissionRequestResult(0, permissions, grantResults.Select(a => (Android.Content.PM.Permission)a).ToArray());
        }

        [Obsolete("Please use IPermissionManager(string[] permissions, int[] grantResults) instead. Using the concrete implementation should not be necessary.")]
        public void OnPermissionRequestResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // A mismatch, including a different order, logs and leaves the pending task
            // uncompleted, so the caller keeps waiting until its token is cancelled.
            if (!permissions.SequenceEqual(_requestedPermissionsStrings))
            {
                Log.Error("Received permission(s) ("
                    + string.Join(Environment.NewLine, permissions)
                    + ") do not match the requested one(s) ("
                    + string.Join(Environment.NewLine, _requestedPermissionsStrings)
                    + ").");
                return;
            }

            if (grantResults == null || grantResults.Length == 0)
            {
                Log.Error("Received permission results are null or empty.");
                return;
            }

            // For storage's two strings, one grant and one denial give Denied.
            var permissionStatus = grantResults.All(permission => permission == Android.Content.PM.Permission.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;

            // Android also reports no rationale for a permission that is granted, so this flag is
            // true for a fully granted result as well as after a permanent denial.
            var userSelectedDoNotAskAgain = permissions.Any(p => !_activity.ShouldShowRequestPermissionRationale(p));

            // The null check covers a result that arrives when no async request was ever made.
            _requestPermissionTaskCompletionSource?.TrySetResult(new Permission(_requestedPermissionType, permissionStatus, userSelectedDoNotAskAgain));
        }

        private static string[] ToPermissionStrings(PermissionType permissionType)
        {
            switch (permissionType)
            {
                case PermissionType.CAMERA:
                    return new[] { Manifest.Permission.Camera };
                case PermissionType.PERMISSIONS_CATEGORY_CONTACTS:
                    return new[] { Manifest.Permission.GetAccounts };
                case PermissionType.PERMISSIONS_CATEGORY_LOCATION:
                    return new[] { Manifest.Permission.AccessFineLocation };
                case PermissionType.PERMISSIONS_CATEGORY_MICROPHONE:
                    return new[] { Manifest.Permission.RecordAudio };
                case PermissionType.PERMISSIONS_CATEGORY_STORAGE:
                    // Storage is the only type mapped to two strings.
                    return new[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage };
                case PermissionType.PERMISSIONS_CATEGORY_PHONE:
                    return new[] { Manifest.Permission.ReadPhoneState };
                case PermissionType.PERMISSIONS_CATEGORY_ACTIVITYRECOGNITION:
                    return new[] { Manifest.Permission.ActivityRecognition };
                default:
                    throw new PermissionTypeNotSupportedByOs(permissionType);
            }
        }


        [Obsolete("Use RequestPermission method instead - this implementation will be removed by 2020/09")]
        public void AskPermission(EnumPermission requestedPermission, EventHandler<RequestPermissionResultEventArgs> permissionEventHandler)
        {
            // Plain assignment, so a newer call replaces the handler of a request that is still
            // waiting for its result.
            PermissionEventHandler = permissionEventHandler;

            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                string[] permissions = _permissionCategory.GetPermissions(requestedPermission);
                // Only the first string is checked, so a type with several strings counts as
                // granted when its first one is.
                bool permissionGranted = ((Activity)AppData.ActivityContext).CheckSelfPermission(permissions[0]) == Android.Content.PM.Permission.Granted;
                if (!permissionGranted)
                {
                    ((Activity)AppData.ActivityContext).RequestPermissions(permissions, (int)requestedPermission);
                    return;
                }
            }

            // Reached below version M or when the permission is already granted. The handler is
            // told granted and then cleared, so it fires once.
            PermissionEventHandler?.Invoke(this, new RequestPermissionResultEventArgs(true, false));
            PermissionEventHandler = null;
        }

        [Obsolete("This become redundant when using RequestPermission method - this implementation will be removed by 2020/09")]
        public void OnRequestPermissionsResult(EnumPermission requestedPermission, string[] permissions, int[] grantResults)
        {
            // Empty results return without calling or clearing the handler.
            if (grantResults == null || grantResults.Length == 0)
                return;

            bool grantResult = grantResults[0] == (int)Android.Content.PM.Permission.Granted;

            // True when Android would not show a rationale for the first permission. Only the
            // first grant result is used.
            bool shouldShowRequestPermissionRationale = !((Activity)AppData.ActivityContext).ShouldShowRequestPermissionRationale(permissions[0]);

            PermissionEventHandler?.Invoke(this, new RequestPermissionResultEventArgs(grantResult, shouldShowRequestPermissionRationale));
            PermissionEventHandler = null;
        }
    }
}
