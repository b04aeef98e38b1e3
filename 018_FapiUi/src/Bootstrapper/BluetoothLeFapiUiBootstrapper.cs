/*
 * Forwards obsolete UI registration calls to FapiUi.Init: the ILocator overload wraps that one
 * locator in an adapter so it fills both the service-collection and locator roles, then chains to
 * the two-argument overload.
 */
using Foundation.Core.BusinessLayer.Locator;

namespace Fapi.Ui.Bootstrapper
{
    public class BluetoothLeFapiUiBootstrapper
    {
        [System.Obsolete("Please use Fapi.Ui.FapiUi.Init(IBasicServiceCollection, IBasicLocator) instead.")]
        public void RegisterBluetoothLeFapiUiClasses(ILocator locator)
        {
            RegisterBluetoothLeFapiUiClasses(
                new LocatorBasicServiceCollectionAdapter(locator),
                locator);
        }
        
        [System.Obsolete("Please use Fapi.Ui.FapiUi.Init(IBasicServiceCollection, IBasicLocator) instead.")]
        public void RegisterBluetoothLeFapiUiClasses(
            IBasicServiceCollection serviceCollection, 
            IBasicLocator locator)
        {
            FapiUi.Init(serviceCollection, locator);
        }

        /// <summary>
        /// Returns a new instance on each call; the class holds no state, so instances are
        /// interchangeable.
        /// </summary>
        public static BluetoothLeFapiUiBootstrapper Create()
        {
            return new BluetoothLeFapiUiBootstrapper();
        }
    }
}
