/*
 * Registers view-model-to-page mappings by forwarding them to the injected
 * IResolveViewForViewModelService. The mappings become visible to every service that shares that
 * resolver instance, such as NavigationService and FormsPageCache when they are given the same
 * one.
 */
using System;
using System.Collections.Generic;

namespace Foundation.Core.Ui.Navigation
{
    internal class NavigationMappingsService : INavigationMappingsService
    {
        private readonly IResolveViewForViewModelService _resolveViewForViewModelService;

        public NavigationMappingsService(IResolveViewForViewModelService resolveViewForViewModelService)
        {
            _resolveViewForViewModelService = resolveViewForViewModelService;
            InitializeNavigationMappings();
        }

        private void InitializeNavigationMappings()
        {
        }

        public void RegisterMappings(IEnumerable<NavigationMapping<Type, Type>> mappingsToRegister)
        {
            _resolveViewForViewModelService.AddMappings(mappingsToRegister);
        }

        public void RegisterMapping(NavigationMapping<Type, Type> mappingToRegister)
        {
            _resolveViewForViewModelService.AddMapping(mappingToRegister);
        }
    }
}
