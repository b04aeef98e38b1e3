using FapiProtocol.Core;
using FapiProtocol.Core.Internals.Accessory;
using FapiProtocol.Droid.Internals;
using Foundation.Core.BusinessLayer.Locator;
using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider;
using DORVINIX.SAT.CommunicationFramework.FapiFramework.CommHiAnalyzerProvider.Contracts;

namespace FapiProtocol.Droid
{
    public static class FapiProtocol
    {
        /// <summary>
        /// Entry point for the Android side; call it once at startup, before anything resolves the
        /// protocol services.
        /// </summary>
        public static void Init(IBasicServiceCollection serviceCollection)
        {
            RegisterProtocolClasses(serviceCollection);
        }

        private static void RegisterProtocolClasses(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterSingleton<IFapiAccessoryProvider, FapiAccessoryProvider>();
            serviceCollection.RegisterSingleton<ICommHiAnalyzerProvider, CommHiAnalyzerProvider>();
            serviceCollection.RegisterSingleton<IFapiAccessoryDecoder, CommHiAnalyzer>();
            serviceCollection.RegisterSingleton<IEcdsaCalculation, EcdsaCalculation>();
            serviceCollection.RegisterSingleton<IDiffieHellmanCalculation, DiffieHellmanCalculation>();
            serviceCollection.RegisterSingleton<ICommHiAnalyzerProviderManager, CommHiAnalyzerProviderManager>();
            serviceCollection.RegisterSingleton<IHmacCalculation, HmacCalculation>();
            // Platform classes are registered before the shared core classes.
            FapiProtocolBase.RegisterCoreClasses(serviceCollection);
        }
    }
}
