using Foundation.Core.BusinessLayer.Bootstrapper;
using Foundation.Core.BusinessLayer.HttpManager;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Configuration;
using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Foundation.Core.BusinessLayer.Manager.HttpManager;
using Foundation.Core.BusinessLayer.MetaInformation;
using Foundation.Core.Internals.Parser;

namespace Foundation.Core
{
    /// <summary>
    /// Platform-independent part of the Foundation start: registers the core services that the
    /// components resolve. The platform layer calls it first and registers its own services after.
    /// </summary>
    public static class FoundationBase
    {
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator,
            FoundationBootstrapperConfiguration configuration)
        {
            serviceCollection.RegisterInstance(configuration);
            Init(serviceCollection, basicLocator);
        }

        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            serviceCollection.RegisterSingleton<IMetaInformationManager, MetaInformationManager>();
            serviceCollection.RegisterSingleton<IDebugViewItemService, DebugViewItemService>();
            serviceCollection.RegisterSingleton<ILogEntryConfigurator, LogEntryConfigurator>();
            serviceCollection.RegisterInstance(Log.Store);
            // The store is the output until the platform registers its own one.
            serviceCollection.RegisterInstance<IOutput>(Log.Store);
            serviceCollection.RegisterSingleton<global::Logger.Contracts.ILogger, ContractsLogger>();
            serviceCollection.RegisterSingleton<ISerializationService, SerializationService>();
            serviceCollection.RegisterSingleton<IHttpManager, BusinessLayer.HttpManager.HttpManager>();
            serviceCollection.RegisterSingleton<IInternalBrandParser, InternalBrandParser>();
            serviceCollection.RegisterSingleton<IProgramNameLabelParser, ProgramNameLabelParser>();

            void OnLocatorIsInitialized(IBasicLocator locator)
            {
                basicLocator.UnregisterFromLocatorIsInitialized(OnLocatorIsInitialized);

                // Log writes to its store anyway; a platform output is added on top.
                var output = locator.Resolve<IOutput>();
                if (output != Log.Store)
                {
                    Log.AddOutput(output);
                }

                locator.Resolve<IMetaInformationManager>().RegisterInformation(MetaInformationData.FromType(typeof(FoundationBase)));
            }

            basicLocator.RegisterOnLocatorIsInitialized(OnLocatorIsInitialized);
        }
    }
}
