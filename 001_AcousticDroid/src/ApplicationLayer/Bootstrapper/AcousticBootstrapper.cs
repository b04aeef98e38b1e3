using System;
using Foundation.Core.BusinessLayer.Locator;

namespace Acoustic.Droid.ApplicationLayer.Bootstrapper
{
    /// <summary>
    /// This class sets up all necessary Acoustic services. <br/>
    /// You have to call this on the 'OnCreate' method in your 'MainApplication.cs' class.
    /// </summary>
    [Obsolete("Please use Acoustic.Droid.Acoustic.Init instead.")]
    public class AcousticBootstrapper
    {
        /// <summary>
        /// Registers all necessary Acoustic services
        /// </summary>
        /// <param name="locator">The locator on which to register the services.</param>
        [Obsolete("Please use Acoustic.Droid.Acoustic.Init(IBasicServiceCollection, IBasicLocator, AcousticBootstrapperConfigurationArgs) instead. By using this method, the default value for AcousticBootstrapperConfigurationArgs will configure the Output stream to Media.")]
        public void RegisterAcousticClasses(ILocator locator)
        {
            // The locator is wrapped so it also acts as the service collection, then passed on to
            // the overload below.
            RegisterAcousticClasses(new LocatorBasicServiceCollectionAdapter(locator), locator);
        }

        /// <summary>
        /// Registers all necessary Acoustic services.
        /// </summary>
        /// <param name="collection">The collection containing the registered services to prevent duplicate registration.</param>
        /// <param name="basicLocator">The locator on which to register the services.</param>
        [Obsolete("Please use Acoustic.Droid.Acoustic.Init(IBasicServiceCollection, IBasicLocator, AcousticBootstrapperConfigurationArgs) instead. By using this method, the default value for AcousticBootstrapperConfigurationArgs will configure the Output stream to Media.")]
        public void RegisterAcousticClasses(IBasicServiceCollection collection, IBasicLocator basicLocator)
        {
             // Forwards to Acoustic.Init with the output stream fixed to Media; callers of this
             // class cannot choose VoiceCall.
             Acoustic.Init(collection, basicLocator, new Core.BusinessLayer.Bootstrapper.AcousticBootstrapperConfigurationArgs(Core.Models.OutputStream.Media));
        }
    }
}
