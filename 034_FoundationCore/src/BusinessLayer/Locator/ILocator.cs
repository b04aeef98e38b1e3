using System;

namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// The full locator: resolves like <see cref="IBasicLocator"/> and takes registrations, which
    /// <see cref="LocatorBasicServiceCollectionAdapter"/> forwards to it.
    /// </summary>
    public interface ILocator : IBasicLocator
    {
        void Register(Type serviceType, Type implementationType);

        void RegisterSingleton(Type serviceType, Type implementationType);

        void RegisterManySingleton(Type implementationType, params Type[] serviceTypes);

        void RegisterInstance(Type serviceType, object instance);
    }
}
