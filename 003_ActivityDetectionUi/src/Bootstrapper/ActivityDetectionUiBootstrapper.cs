/*
 * Keeps the older registration API working: both registration methods are marked obsolete and
 * forward to ActivityDetectionUi.Init, which does the registration.
 */
using System;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Locator;

namespace ActivityDetection.Ui.Bootstrapper
{
    public class ActivityDetectionUiBootstrapper
    {
        [Obsolete("Please use ActivityDetection.Ui.ActivityDetectionUi.Init(IBasicServiceCollection serviceCollection, IBasicLocator locator) instead.")]
        public void RegisterActivityDetectionUiClasses(ILocator locator)
        {
            // One locator fills both roles, wrapped by the adapter as the service collection that
            // Init registers into.
            this.RegisterActivityDetectionUiClasses(new LocatorBasicServiceCollectionAdapter(locator), locator);
        }
        [Obsolete("Please use ActivityDetection.Ui.ActivityDetectionUi.Init(IBasicServiceCollection serviceCollection, IBasicLocator locator) instead.")]
        public void RegisterActivityDetectionUiClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            ActivityDetectionUi.Init(serviceCollection, locator);
        }
        /// <summary>
        /// Returns a new instance on each call; the class holds no state.
        /// </summary>
        public static ActivityDetectionUiBootstrapper Create()
        {
            return new ActivityDetectionUiBootstrapper();
        }
    }
}
