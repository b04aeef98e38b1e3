using Acoustic.Core.Internal;
using Foundation.Core.BusinessLayer.Locator;

namespace Acoustic.Core
{
    /// <summary>
    /// Registers the platform-independent Acoustic services; each platform's Init calls it before adding its own.
    /// </summary>
    public static class AcousticBase
    {
        public static void InitBase(IBasicServiceCollection serviceCollection, IBasicLocator locator)
        {
            // The tone data and the platform player must agree on one sample rate.
            serviceCollection.RegisterSingleton<ToneGenerationParameters>();
        }
    }
}
