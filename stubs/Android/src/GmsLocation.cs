// Stand-in for Google Play services activity recognition (Xamarin.GooglePlayServices.Location, Android.Gms.Location):
// one client per process; while updates are requested, the activities a host or test delivers reach it.
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Gms.Location
{
    public class DetectedActivity : Java.Lang.Object
    {
        public const int InVehicle = 0;
        public const int OnBicycle = 1;
        public const int OnFoot = 2;
        public const int Still = 3;
        public const int Unknown = 4;
        public const int Walking = 7;
        public const int Running = 8;

        public DetectedActivity(int type, int confidence)
        {
            Type = type;
            Confidence = confidence;
        }

        public int Type { get; }
        public int Confidence { get; }
    }

    public class ActivityRecognitionResult : Java.Lang.Object
    {
        public ActivityRecognitionResult(DetectedActivity mostProbable)
        {
            MostProbableActivity = mostProbable;
        }

        public DetectedActivity MostProbableActivity { get; }
    }

    public class ActivityRecognitionClient : Java.Lang.Object
    {
        public event EventHandler<ActivityRecognitionResult> ActivityDetected;
        public event EventHandler ConnectionLost;

        public bool IsRequesting { get; private set; }
        public long DetectionIntervalMillis { get; private set; }

        public Task RequestActivityUpdatesAsync(long detectionIntervalMillis)
        {
            DetectionIntervalMillis = detectionIntervalMillis;
            IsRequesting = true;
            return Task.CompletedTask;
        }

        public Task RemoveActivityUpdatesAsync()
        {
            IsRequesting = false;
            return Task.CompletedTask;
        }

        internal void Deliver(ActivityRecognitionResult result)
        {
            if (IsRequesting)
                ActivityDetected?.Invoke(this, result);
        }

        internal void LoseConnection()
        {
            IsRequesting = false;
            ConnectionLost?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class ActivityRecognition
    {
        private static readonly ActivityRecognitionClient Client = new ActivityRecognitionClient();

        /// <summary>Stand-in control: whether the device offers activity recognition.</summary>
        public static bool IsSupported { get; set; } = true;

        public static ActivityRecognitionClient GetClient(Context context) => Client;

        /// <summary>Stand-in control: the device detects an activity.</summary>
        public static void Deliver(int activityType, int confidence = 100)
            => Client.Deliver(new ActivityRecognitionResult(new DetectedActivity(activityType, confidence)));

        /// <summary>Stand-in control: the connection to Play services drops.</summary>
        public static void LoseConnection() => Client.LoseConnection();
    }
}
