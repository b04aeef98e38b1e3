using System;

namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// Resolution side of the container, plus the "locator is initialized" notification.
    /// </summary>
    public interface IBasicLocator
    {
        T Resolve<T>() where T : class;

        /// <summary>
        /// Always a new instance with its dependencies injected, also for types that were not
        /// registered.
        /// </summary>
        T CreateInstance<T>() where T : class;

        void RegisterOnLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized);

        void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized);
    }
}
