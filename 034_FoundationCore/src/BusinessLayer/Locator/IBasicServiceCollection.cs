using System;

namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// Registration side of the container. Every registration of a service type replaces the
    /// earlier ones for resolving: the last registration wins.
    /// </summary>
    public interface IBasicServiceCollection
    {
        void Register<TImplementation>() where TImplementation : class;

        void Register<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService;

        void RegisterSingleton<TImplementation>() where TImplementation : class;

        void RegisterSingleton<TService, TImplementation>()
            where TService : class
            where TImplementation : class, TService;

        /// <summary>
        /// One instance of <typeparamref name="TImplementation"/> answers to itself and to every
        /// listed service type.
        /// </summary>
        void RegisterManySingleton<TImplementation>(params Type[] serviceTypes) where TImplementation : class;

        void RegisterInstance<TService>(TService instance) where TService : class;
    }
}
