/*
 * Holds the registered view-model-to-page type mappings and creates a page for a view model from
 * the mapping whose view-model type equals the view model's exact runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Core.Ui.Navigation
{
    public class ResolveViewForViewModelService : IResolveViewForViewModelService
    {
        /// <summary>
        /// A HashSet of structs compares mappings by their fields, so registering the same pair
        /// twice keeps one entry.
        /// </summary>
        public HashSet<NavigationMapping<Type, Type>> Mappings { get; }

        public ResolveViewForViewModelService()
        {
            Mappings = new HashSet<NavigationMapping<Type, Type>>();
        }

        public void AddMapping(NavigationMapping<Type, Type> navigationMapping)
        {
            Mappings.Add(navigationMapping);
        }

        public void AddMappings(IEnumerable<NavigationMapping<Type, Type>> mappings)
        {
            if (mappings == null)
            {
                return;
            }

            foreach (var mapping in mappings)
            {
                AddMapping(mapping);
            }
        }

        public object CreateForViewModel<TView, TViewModel>(TViewModel viewModel)
        {
            // Only an exact type match counts, so a view model derived from a registered type
            // finds nothing. Without a match, FirstOrDefault yields the default mapping, whose
            // null Page makes the method return default(TView).
            var navigationMapping =
                Mappings.FirstOrDefault(mapping => viewModel.GetType() == mapping.ViewModel);
            var resolvedPage = navigationMapping.Page;
            if (resolvedPage == null)
            {
                return default(TView);
            }

            return (TView) Activator.CreateInstance(resolvedPage);
        }
    }
}
