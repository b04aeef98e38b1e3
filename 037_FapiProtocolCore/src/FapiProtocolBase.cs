using Foundation.Core.BusinessLayer.Locator;

namespace FapiProtocol.Core
{
    /// <summary>
    /// Platform-independent part of the FAPI protocol start; the platform Init calls it after
    /// registering its own classes.
    /// </summary>
    public static class FapiProtocolBase
    {
        public static void RegisterCoreClasses(IBasicServiceCollection serviceCollection)
        {
            // The core holds no services of its own yet: the transport to the hearing aid
            // (IFapiDevice) is implemented by the BLE layer's hearing aids.
        }
    }
}
