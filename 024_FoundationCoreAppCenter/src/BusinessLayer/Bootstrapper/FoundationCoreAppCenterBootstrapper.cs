/*
 * Keeps older instance entry points that forward to AppCenter.Init, so callers still using the
 * bootstrapper get the same registration.
 */
using System;
using Foundation.Core.BusinessLayer.Locator;

namespace Foundation.Core.AppCenter.BusinessLayer.Bootstrapper
{
    public class FoundationCoreAppCenterBootstrapper
    {
        [Obsolete("Please use Foundation.Core.AppCenter.AppCenter.Init(IBasicServiceCollection, IBasicLocator) instead.")]
        public void RegisterAppCenterClasses(ILocator locator)
        {
            // The adapter lets the single ILocator act as the service collection while also being
            // passed as the locator.
            RegisterAppCenterClasses(new LocatorBasicServiceCollectionAdapter(locator), locator);
        }
        
        [Obsolete("Please use Foundation.Core.AppCenter.AppCenter.Init(IBasicServiceCollection, IBasicLocator) instead.")]
        public void RegisterAppCenterClasses(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            AppCenter.Init(serviceCollection, locator);
        }

        /// <summary>
        /// Plain factory; the class holds no state.
        /// </summary>
        public static FoundationCoreAppCenterBootstrapper Create()
        {
            return new FoundationCoreAppCenterBootstrapper();
        }
    }
}
