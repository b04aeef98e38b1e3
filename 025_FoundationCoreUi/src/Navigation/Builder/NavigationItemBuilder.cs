/*
 * Fluent builder that pairs a view model with its navigation args into a NavigationItem. If
 * WithNavigationArg is never called, the item's NavigationArg stays null, and NavigationService
 * then cannot resolve a navigation mode for that item.
 */
namespace Foundation.Core.Ui.Navigation.Builder
{
    public class NavigationItemBuilder<TViewModel>
    {
        private TViewModel _viewModel;
        private BaseNavigationArgs _navigationArg;

        public NavigationItem<TViewModel> Build()
        {
            return new NavigationItem<TViewModel>(_viewModel)
            {
                NavigationArg = _navigationArg
            };
        }

        public NavigationItemBuilder<TViewModel> WithViewModel(TViewModel viewModel)
        {
            _viewModel = viewModel;
            return this;
        }

        public NavigationItemBuilder<TViewModel> WithNavigationArg(BaseNavigationArgs navigationArg)
        {
            _navigationArg = navigationArg;
            return this;
        }
    }
}
