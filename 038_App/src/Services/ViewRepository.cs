using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace HearingApp.Services
{
    /// <summary>
    /// Pages by route. Each retrieve creates the page through the container, so pages get their
    /// view models injected (a page registered as a singleton comes back as the same instance).
    /// </summary>
    public class ViewRepository : IViewRepository
    {
        private readonly Dictionary<string, Type> _views = new Dictionary<string, Type>();
        private readonly IServiceProvider _serviceProvider;

        public ViewRepository(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public void Register<TView>(string path)
        {
            _views[path] = typeof(TView);
        }

        public Task<T> Retrieve<T>(string path)
        {
            if (!_views.TryGetValue(path, out var viewType))
            {
                throw new KeyNotFoundException("No view registered for route " + path);
            }

            var view = _serviceProvider.GetService(viewType) ?? ActivatorUtilities.CreateInstance(_serviceProvider, viewType);
            return Task.FromResult((T)view);
        }
    }
}
