using System;
using System.Threading;
using System.Threading.Tasks;
using ActivityDetection.Core;
using Android.Gms.Location;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager;

namespace ActivityDetection.Droid
{
    /// <summary>
    /// Android activity detection over the phone's activity recognition client. Every detected
    /// activity is handed to the shared manager, which drops repeats and writes changes to the
    /// hearing system.
    /// </summary>
    internal class ActivityDetectionManager : Core.ActivityDetectionManager
    {
        private const long DetectionIntervalMilliseconds = 5000;

        private readonly IPermissionManager _permissionManager;
        private ActivityRecognitionClient _client;

        public ActivityDetectionManager(IPermissionManager permissionManager)
        {
            _permissionManager = permissionManager;
        }

        private ActivityRecognitionClient Client => _client ?? (_client = ActivityRecognition.GetClient(Android.App.Application.Context));

        protected internal override PermissionStatus GetMotionAndActivityPermissionStatusNative()
        {
            return _permissionManager.GetPermissionStatus(PermissionType.PERMISSIONS_CATEGORY_ACTIVITYRECOGNITION);
        }

        protected internal override async Task<bool> RequestMotionAndActivityPermissionNative(CancellationToken cancellationToken)
        {
            var permission = await _permissionManager.RequestPermissionAsync(PermissionType.PERMISSIONS_CATEGORY_ACTIVITYRECOGNITION, cancellationToken);
            if (permission.Status == PermissionStatus.Granted)
            {
                return true;
            }

            OnErrorOccurred(this, ErrorType.PermissionDenied);
            return false;
        }

        protected internal override bool IsActivityDetectionSupportedByOsNative()
        {
            return ActivityRecognition.IsSupported;
        }

        protected internal override async Task<bool> StartActivityDetectionNative(CancellationToken cancellationToken)
        {
            var client = Client;
            client.ActivityDetected -= OnActivityDetected;
            client.ConnectionLost -= OnConnectionLost;
            client.ActivityDetected += OnActivityDetected;
            client.ConnectionLost += OnConnectionLost;
            await client.RequestActivityUpdatesAsync(DetectionIntervalMilliseconds);
            return true;
        }

        protected internal override async Task<bool> StopActivityDetectionNative(CancellationToken cancellationToken)
        {
            var client = Client;
            client.ActivityDetected -= OnActivityDetected;
            client.ConnectionLost -= OnConnectionLost;
            await client.RemoveActivityUpdatesAsync();
            return true;
        }

        private void OnActivityDetected(object sender, ActivityRecognitionResult result)
        {
            OnMotionInformationChanged(this, ToMotionInformation(result.MostProbableActivity.Type));
        }

        private void OnConnectionLost(object sender, EventArgs e)
        {
            Log.Message("Activity recognition client lost its connection.");
            OnErrorOccurred(this, ErrorType.GoogleClientLostConnection);
        }

        private static MotionInformation ToMotionInformation(int activityType)
        {
            switch (activityType)
            {
                case DetectedActivity.Still:
                    return MotionInformation.Still;
                case DetectedActivity.OnFoot:
                case DetectedActivity.Walking:
                    return MotionInformation.Walking;
                case DetectedActivity.Running:
                    return MotionInformation.Running;
                case DetectedActivity.InVehicle:
                    return MotionInformation.InVehicle;
                case DetectedActivity.OnBicycle:
                    return MotionInformation.OnBicycle;
                default:
                    return MotionInformation.Unknown;
            }
        }
    }
}
