using System.Threading.Tasks;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// The platform side of navigation: pushes and pops pages on the current navigation root.
    /// </summary>
    public interface IPlatformNavigation<TPage, TViewModel>
    {
        void ProcessToolbarItemForPage(ToolbarArgs toolbarArgs, TPage page);

        object WrapPageInNavigationRoot(TPage pageToBeWrappedByNavigationPage);

        void ProcessBindingContext(TPage page, TViewModel viewModel);

        Task NavigateAsync(TPage page);

        Task NavigateModalAsync(TPage page);

        Task Back();

        Task BackModal();
    }
}
