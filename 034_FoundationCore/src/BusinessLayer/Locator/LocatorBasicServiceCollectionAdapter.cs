using System;

namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// Lets an <see cref="ILocator"/> serve as <see cref="IBasicServiceCollection"/>.
    /// </summary>
    public class LocatorBasicServiceCollectionAdapter : IBasicServiceCollection
    {
        private readonly ILocator _locator;

        public LocatorBasicServiceCollectionAdapter(ILocator locator)
        {
            _locator = locator ?? throw new ArgumentNullException(nameof(locator));
        }

        public void Register<TImplementation>() where TImplementation : class
        {
            _locator.Register(typeof(TImplementation), typeof(TImplementation));
        }

        public void Register<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService
        {
            _locator.Register(typeof(TService), typeof(TImplementation));
        }

        public void RegisterSingleton<TImplementation>() where TImplementation : class
        {
            _locator.RegisterSingleton(typeof(TImplementation), typeof(TImplementation));
        }

        public void RegisterSingleton<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService
        {
            _locator.RegisterSingleton(typeof(TService), typeof(TImplementation));
        }

        public void RegisterManySingleton<TImplementation>(params Type[] serviceTypes) where TImplementation : class
        {
            _locator.RegisterManySingleton(typeof(TImplementation), serviceTypes);
        }

        public void RegisterInstance<TService>(TService instance) where TService : class
        {
            _locator.RegisterInstance(typeof(TService), instance);
        }
    }
}
