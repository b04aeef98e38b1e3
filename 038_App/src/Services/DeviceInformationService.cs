using Android.App;
using Component.Contracts;

namespace HearingApp.Services
{
    /// <summary>The phone's screen, from the platform's display metrics.</summary>
    public class DeviceInformationService : IDeviceInformationService
    {
        /// <summary>Screens narrower than this (in density-independent pixels) count as small.</summary>
        private const int SmallDeviceWidthDp = 360;

        public bool IsSmallDevice()
        {
            var metrics = Application.Context.Resources.DisplayMetrics;
            return metrics.WidthPixels / metrics.Density < SmallDeviceWidthDp;
        }

        public double GetDeviceMainDisplayDensity() => Application.Context.Resources.DisplayMetrics.Density;
    }
}
