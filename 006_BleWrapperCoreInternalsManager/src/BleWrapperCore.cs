using System.Runtime.CompilerServices;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Manager.HearingSystem;
using BleWrapper.Core.Internals.Manager.ProtocolsManager;
using Foundation.Core.BusinessLayer.Locator;

[assembly: InternalsVisibleTo("Ble.Tests")]

namespace BleWrapper.Core
{
    /// <summary>
    /// Registers the BLE layer: one wrapper that is both <see cref="IBleWrapper"/> and
    /// <see cref="IBleDiscovery"/>, and the protocols its hearing systems use.
    /// </summary>
    public static class BleWrapperCore
    {
        public static void Init(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterSingleton<IActiveProgramInfoProtocol, ActiveProgramInfoProtocol>();
            serviceCollection.RegisterSingleton<IAdvancedCommandProtocol, AdvancedCommandProtocol>();
            serviceCollection.RegisterSingleton<IFapiCommandProtocol, FapiCommandProtocol>();
            serviceCollection.RegisterManySingleton<BleWrapperService>(typeof(IBleWrapper), typeof(IBleDiscovery));
        }
    }
}
