using ActivityDetection.Core;
using Foundation.Core.BusinessLayer.Locator;

namespace ActivityDetection.Droid
{
    /// <summary>
    /// Registers the Android activity detection as <see cref="IActivityDetectionManager"/>.
    /// </summary>
    public static class ActivityDetectionDroid
    {
        public static void Init(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterSingleton<IActivityDetectionManager, ActivityDetectionManager>();
        }
    }
}
