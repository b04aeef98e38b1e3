using Foundation.Core.BusinessLayer.Locator;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>Registers the HiCommand queue and its execution manager (one of each).</summary>
    public static class HiCommandsRegistration
    {
        public static void Init(IBasicServiceCollection serviceCollection)
        {
            serviceCollection.RegisterSingleton<IHiCommandExecutionManager, HiCommandExecutionManager>();
            serviceCollection.RegisterSingleton<IHiCommandQueue, HiCommandQueue>();
        }
    }
}
