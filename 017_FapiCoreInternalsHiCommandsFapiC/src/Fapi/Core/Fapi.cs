/*
 * Registers the module's command executions, command factories, migration, ParStore access and
 * step callback types in the service collection, then defers the remaining setup until the locator
 * reports it is initialized. A one-shot callback detaches itself and then resolves the registered
 * executions and hands them to the execution manager, registers meta information, registers the
 * command mappings and creates the log entry configurations. Init itself resolves nothing; all
 * resolution happens inside the callback.
 */
using System;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Logger.Configuration;
using Fapi.Core.Contracts;
using Fapi.Core.Internals.BasicHiCommand;
using Fapi.Core.Internals.HiCommands;
using Fapi.Core.Internals.HiCommands.CommandFactory;
using Fapi.Core.Internals.Migration;
using Fapi.Core.Internals;
using Fapi.Core.Internals.Logging;
using Foundation.Core.BusinessLayer.MetaInformation;
using Fapi.Core.Internals.ParStore;
using ParStore.Api;
using ParStore.Contracts;

namespace Fapi.Core
{
    /// <summary>
    /// Fapi module static class
    /// </summary>
    public static class Fapi
    {

        /// <summary>
        /// This method is only called by Foundation and should never be called by the commands or users
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator basicLocator)
        {
            // The two executions are registered by concrete type, which is the type
            // RegisterFapiChannel and RegisterBasicChannel later resolve.
            serviceCollection.RegisterSingleton<FapiHiCommandExecution>();
            serviceCollection.RegisterSingleton<BasicHiCommandExecution>();
            // Each factory is keyed by the generic interface closed over its command base type, so
            // the Fapi and Basic command families get separate factories.
            serviceCollection.RegisterSingleton<IHiCommandFactory<FapiHiCommandBase>, FapiHiCommandFactory>();
            serviceCollection.RegisterSingleton<IHiCommandFactory<BasicHiCommandBase>, BasicHiCommandFactory>();
            // RegisterFapiCommandMappings resolves this type later, so it must be registered here.
            serviceCollection.RegisterSingleton<FapiHiCommandFactoryRegistration>();

            serviceCollection.RegisterSingleton<IFapiMigrationService, FapiMigrationService>();
            serviceCollection.RegisterSingleton<IParStoreAccess, ParStoreAccess>();
            serviceCollection.RegisterSingleton<FapiAccessLayer.IUnknownStepCallback, UnknownStepCallback>();
            // Unlike the other lines, this passes an object that is created right now during Init
            // rather than a type for the container to construct.
            serviceCollection.RegisterInstance<ParStoreClientServiceAccess>(StoreAccessFactory.CreateAccessForFapiClient());

            // Register call back to register FapiChannel
            Action<IBasicLocator> onLocatorInitialized = null;
            // The variable is declared as null first because a lambda cannot refer to the variable
            // in its own initializer, and the handler needs this reference to unregister itself.
            onLocatorInitialized = locator =>
            {
                // The handler detaches itself with the captured delegate before any registration
                // step runs.
                basicLocator.UnregisterFromLocatorIsInitialized(onLocatorInitialized);
                RegisterFapiChannel(locator);
                RegisterBasicChannel(locator);
                RegisterMetaInformation(locator);
                RegisterFapiCommandMappings(locator);
                RegisterFapiLoggingTypes(locator);
            };
            // Only the callback is queued here; everything inside it runs later, when the locator
            // is initialized.
            basicLocator.RegisterOnLocatorIsInitialized(onLocatorInitialized);
        }

        /// <summary>
        /// Registers all Fapi logging types
        /// </summary>
        private static void RegisterFapiLoggingTypes(IBasicLocator locator)
        {
	        // The same false flag is passed to both log entries created below.
	        const bool useAllKeysAsDefault = false;
	        ILogEntryConfigurator configurator = locator.Resolve<ILogEntryConfigurator>();
			configurator.CreateEntry(new LogEntryConfiguration(FapiLogTypes.FapiCommunication, "333333", useAllKeysAsDefault));
			configurator.CreateEntry(new LogEntryConfiguration(FapiLogTypes.FapiDiagnostics, "123456", useAllKeysAsDefault));
        }

        /// <summary>
        /// Registers all HiCommands that have the <see cref="FapiChannelCommandMappingAttribute"/>
        /// </summary>
        private static void RegisterFapiCommandMappings(IBasicLocator locator)
        {
            // Resolving through the locator returns the registration object set up in Init.
            FapiHiCommandFactoryRegistration registrator = locator.Resolve<FapiHiCommandFactoryRegistration>();
            registrator.RegisterFapiCommands();
        }

        /// <summary>
        /// Registers the meta information for the Fapi product line into the basic locator.
        /// </summary>
        private static void RegisterMetaInformation(IBasicLocator locator)
        {
            IMetaInformationManager metaInformationManager = locator.Resolve<IMetaInformationManager>();

            // The data is built from the type of this static class.
            MetaInformationData metaInformationData = MetaInformationData.FromType(typeof(Fapi));

            metaInformationManager.RegisterInformation(metaInformationData);
        }

        /// <summary>
        /// Registration of Fapi ICommunicationChannel
        /// </summary>
        private static void RegisterFapiChannel(IBasicLocator locator)
        {
            FapiHiCommandExecution fapiExecution = locator.Resolve<FapiHiCommandExecution>();

            IHiCommandExecutionManager executionManager = locator.Resolve<IHiCommandExecutionManager>();
            // Both channel methods resolve the execution manager on their own and each adds one
            // execution, Fapi first and then Basic, following the callback order.
            executionManager.RegisterHiCommandExecution(fapiExecution);
        }

        /// <summary>
        /// Registration of Basic ICommunicationChannel
        /// </summary>
        private static void RegisterBasicChannel(IBasicLocator locator)
        {
            BasicHiCommandExecution basicExecution = locator.Resolve<BasicHiCommandExecution>();

            IHiCommandExecutionManager executionManager = locator.Resolve<IHiCommandExecutionManager>();
            executionManager.RegisterHiCommandExecution(basicExecution);
        }
    }
}
