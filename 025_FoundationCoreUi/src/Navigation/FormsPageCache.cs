using System;
using System.Collections.Generic;
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Caches one page per view-model type; the page is bound to the view model it is asked for,
    /// so a second view model of a type reuses the page with its own data.
    /// </summary>
    public class FormsPageCache : IFormsPageCache
    {
        private readonly IDictionary<Type, Page> _reusablePages = new Dictionary<Type, Page>();

        private readonly IResolveViewForViewModelService _resolveViewForViewModelService;

        public FormsPageCache(
            IResolveViewForViewModelService resolveViewForViewModelService
        )
        {
            _resolveViewForViewModelService = resolveViewForViewModelService;
        }

        public object GetPageForViewModel(PropertyChangedHandlerBase viewModel)
        {
            if (!_reusablePages.TryGetValue(viewModel.GetType(), out var page))
            {
                // The page comes from the registered mapping for the view model's runtime type.
                page = (Page) _resolveViewForViewModelService
                   .CreateForViewModel<Page, PropertyChangedHandlerBase>(viewModel);
                _reusablePages.Add(viewModel.GetType(), page);
            }

            page.BindingContext = viewModel;

            return page;
        }

        public object GetNavigationPageForViewModel(PropertyChangedHandlerBase viewModel)
        {
            // Each call wraps the cached page in a new NavigationPage.
            return new NavigationPage((Page) GetPageForViewModel(viewModel));
        }
    }
}
