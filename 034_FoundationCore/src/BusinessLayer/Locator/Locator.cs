using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Foundation.Core.BusinessLayer.Locator
{
    /// <summary>
    /// <see cref="ILocator"/> over Microsoft.Extensions.DependencyInjection. Registrations go into
    /// the given <see cref="IServiceCollection"/>, the same one the Component startups fill, so the
    /// program has one container. <see cref="Build"/> builds it; then the locator resolves from it
    /// and <see cref="RaiseLocatorIsInitialized"/> tells the registered handlers.
    /// </summary>
    public class Locator : ILocator
    {
        private readonly object _handlersLock = new object();
        private readonly List<Action<IBasicLocator>> _onLocatorIsInitialized = new List<Action<IBasicLocator>>();
        private IServiceProvider _serviceProvider;

        public Locator(IServiceCollection services)
        {
            Services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public IServiceCollection Services { get; }

        public IServiceProvider ServiceProvider =>
            _serviceProvider ?? throw new InvalidOperationException("The locator is not built yet.");

        public IServiceProvider Build()
        {
            _serviceProvider = Services.BuildServiceProvider();
            return _serviceProvider;
        }

        /// <summary>
        /// Calls every handler registered so far. Handlers unregister themselves while this runs,
        /// so it goes over a copy of the list.
        /// </summary>
        public void RaiseLocatorIsInitialized()
        {
            Action<IBasicLocator>[] handlers;
            lock (_handlersLock)
            {
                handlers = _onLocatorIsInitialized.ToArray();
            }

            foreach (var handler in handlers)
            {
                handler(this);
            }
        }

        public void Register(Type serviceType, Type implementationType)
        {
            Services.AddTransient(serviceType, implementationType);
        }

        public void RegisterSingleton(Type serviceType, Type implementationType)
        {
            Services.AddSingleton(serviceType, implementationType);
        }

        public void RegisterManySingleton(Type implementationType, params Type[] serviceTypes)
        {
            Services.AddSingleton(implementationType, implementationType);
            foreach (var serviceType in (serviceTypes ?? Array.Empty<Type>()).Where(t => t != implementationType).Distinct())
            {
                Services.AddSingleton(serviceType, sp => sp.GetRequiredService(implementationType));
            }
        }

        public void RegisterInstance(Type serviceType, object instance)
        {
            Services.AddSingleton(serviceType, instance);
        }

        public T Resolve<T>() where T : class
        {
            return ServiceProvider.GetRequiredService<T>();
        }

        public T CreateInstance<T>() where T : class
        {
            if (typeof(T).IsInterface || typeof(T).IsAbstract)
            {
                return ServiceProvider.GetRequiredService<T>();
            }

            return ActivatorUtilities.CreateInstance<T>(ServiceProvider);
        }

        public void RegisterOnLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized)
        {
            lock (_handlersLock)
            {
                _onLocatorIsInitialized.Add(onLocatorIsInitialized);
            }
        }

        public void UnregisterFromLocatorIsInitialized(Action<IBasicLocator> onLocatorIsInitialized)
        {
            lock (_handlersLock)
            {
                _onLocatorIsInitialized.Remove(onLocatorIsInitialized);
            }
        }
    }
}
