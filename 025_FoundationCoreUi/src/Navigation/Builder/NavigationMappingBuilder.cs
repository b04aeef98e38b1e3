/*
 * Fluent builder for a NavigationMapping; NavigationMapping.FromTypes uses it with Type arguments
 * to pair a view-model type with the page type shown for it.
 */
namespace Foundation.Core.Ui.Navigation.Builder
{
    public class NavigationMappingBuilder<TViewModel, TPage>
    {
        private TViewModel _viewModel;
        private TPage _page;

        public NavigationMappingBuilder<TViewModel, TPage> WithViewModel(TViewModel viewModel)
        {
            _viewModel = viewModel;
            return this;
        }

        public NavigationMappingBuilder<TViewModel, TPage> WithPage(TPage page)
        {
            _page = page;
            return this;
        }

        public NavigationMapping<TViewModel, TPage> Build()
        {
            return new NavigationMapping<TViewModel, TPage>(_viewModel, _page);
        }
    }
}
