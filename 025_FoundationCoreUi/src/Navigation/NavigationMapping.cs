/*
 * Immutable value pairing a view model with a page, used with Type arguments to register which
 * page type shows which view-model type. A default instance has both members null, which
 * ResolveViewForViewModelService reads as no mapping.
 */
using System;
using Foundation.Core.Ui.Navigation.Builder;

namespace Foundation.Core.Ui.Navigation
{
    public struct NavigationMapping<TViewModel, TPage>
    {
        public NavigationMapping(TViewModel viewModel, TPage page) : this()
        {
            ViewModel = viewModel;
            Page = page;
        }

        public TViewModel ViewModel { get; private set; }
        public TPage Page { get; private set; }

        public static NavigationMapping<Type, Type> FromTypes(Type viewModelType, Type pageType)
        {
            return new NavigationMappingBuilder<Type, Type>().WithViewModel(viewModelType).WithPage(pageType).Build();
        }
    }
}
