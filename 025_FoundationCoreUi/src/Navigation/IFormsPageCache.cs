using Foundation.Core.Ui.MVVM;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Gives one page per view-model type, bare or wrapped in a navigation root.
    /// </summary>
    public interface IFormsPageCache
    {
        object GetPageForViewModel(PropertyChangedHandlerBase viewModel);

        object GetNavigationPageForViewModel(PropertyChangedHandlerBase viewModel);
    }
}
