/*
 * Registers the App Center tracker as a singleton service, then postpones adding this assembly's
 * meta information until the locator reports it is initialized, using a handler that removes
 * itself on its first call.
 */
using System;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.MetaInformation;

namespace Foundation.Core.AppCenter
{
    public static class AppCenter
    {
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            serviceCollection.RegisterSingleton<Foundation.Core.BusinessLayer.Logger.AppCenter.IAppCenterTracker, BusinessLayer.Logger.AppCenter.AppCenterTracker>();

            // Declared before assignment so the lambda can pass its own delegate to the unregister
            // call.
            Action<IBasicLocator> onLocatorIsInitialized = null;
            onLocatorIsInitialized = locator =>
            {
                // Unsubscribing first makes the meta information registration run only once per
                // Init.
                basicLocator.UnregisterFromLocatorIsInitialized(onLocatorIsInitialized);

                RegisterMetaInformation(locator);
            };

            basicLocator.RegisterOnLocatorIsInitialized(onLocatorIsInitialized);
        }

        private static void RegisterMetaInformation(IBasicLocator locator)
        {
            var metaInformationManager = locator.Resolve<IMetaInformationManager>();
            var metaInformationData = MetaInformationData.FromType(typeof(AppCenter));

            metaInformationManager.RegisterInformation(metaInformationData);
        }
    }
}
