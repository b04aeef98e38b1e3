using Foundation.Core.BusinessLayer.Locator;
using System;
using Acoustic.Core.BusinessLayer.Bootstrapper;

namespace Acoustic.Droid
{
    /// <summary>
    /// Entry point that wires the Android implementations of the Core Acoustic contracts into the
    /// given service collection and locator.
    /// </summary>
    public static class Acoustic
    {
        /// <summary>
        /// This method sets up all necessary Acoustic services. It must be called during the App startup. <br/>
        /// For Example: Within the "MainApplication.cs" class. <br/>
        /// </summary>
        /// <param name="serviceCollection">Service collection which will be used to register all Core Acoustic services</param>
        /// <param name="locator">Locator to which the Core Acoustic services will be registered</param>
        /// <param name="acousticConfiguration">Configuration of Acoustic. Please adjust as you need it.</param>
        public static void Init(IBasicServiceCollection serviceCollection, IBasicLocator locator, AcousticBootstrapperConfigurationArgs acousticConfiguration)
        {
            RegisterAcousticClasses(serviceCollection, locator, acousticConfiguration);
        }

        private static void RegisterAcousticClasses(
            IBasicServiceCollection serviceCollection, IBasicLocator locator, AcousticBootstrapperConfigurationArgs acousticConfiguration)
        {
            // Core services are registered first, so the Android registrations below sit on top of
            // the shared base.
            Core.AcousticBase.InitBase(serviceCollection, locator);

            // One CommandPlayer singleton answers both as the Core adapter and as its concrete
            // type.
            serviceCollection.RegisterManySingleton<Internal.CommandPlayer>(
                typeof(Core.Internal.Contracts.IAcousticAdapter),
                typeof(Internal.CommandPlayer));
            // One SoundPlayManager instance serves both contracts, so a stream set through
            // ISoundPlayManager also governs the volume read through IDeviceVolumeManager.
            serviceCollection.RegisterManySingleton<Internal.SoundPlayManager>(
                typeof(Core.Contracts.ISoundPlayManager),
                typeof(Contracts.IDeviceVolumeManager));
            serviceCollection.RegisterSingleton<Internal.Contracts.IAudioTrackGenerator, Internal.AudioTrackGenerator>();
            serviceCollection.RegisterSingleton<Contracts.ITonePlayingParameters, Internal.TonePlayingParameters>();

            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            Action<IBasicLocator> onLocatorIsInitialized = null;
            onLocatorIsInitialized =
                basicLocator =>
                    {
                        // Unsubscribing first makes the output stream get set only once, even if
                        // the locator raises initialization again.
                        basicLocator.UnregisterFromLocatorIsInitialized(onLocatorIsInitialized);
                        // The stream can only be set after initialization, because resolving
                        // ISoundPlayManager needs the finished locator.
                        SetConfiguredOutputStream(basicLocator, acousticConfiguration);
                    };

            locator.RegisterOnLocatorIsInitialized(onLocatorIsInitialized);
        }

        private static void SetConfiguredOutputStream(
            IBasicLocator locator, AcousticBootstrapperConfigurationArgs acousticConfiguration)
        {
            var soundPlayManager = locator.Resolve<Core.Contracts.ISoundPlayManager>();
            soundPlayManager.SetDeviceStream(acousticConfiguration.StreamToUseForTones);
        }
    }
}
