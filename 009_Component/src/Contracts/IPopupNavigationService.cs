using System.Threading.Tasks;

namespace Component.Contracts
{
    /// <summary>
    /// Popups are pages registered in the view repository under a path; they stack on top of the
    /// current page.
    /// </summary>
    public interface IPopupNavigationService
    {
        /// <summary>
        /// Pushes the popup registered under viewPath. A viewModel that is not null becomes its
        /// binding context.
        /// </summary>
        Task ShowPopupAsync(string viewPath, object viewModel = null, bool animate = true);

        /// <summary>
        /// Removes the popup on top.
        /// </summary>
        Task RemovePopupAsync(bool animate = true);

        /// <summary>
        /// Removes every open popup.
        /// </summary>
        Task RemoveAllPopupAsync(bool animate = true);
    }
}
