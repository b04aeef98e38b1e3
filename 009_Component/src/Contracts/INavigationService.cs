using System.Threading.Tasks;
using Component.Contracts.Models;

namespace Component.Contracts
{
    /// <summary>
    /// Page navigation by the paths under which pages are registered in the view repository.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Pushes the page registered under path. A page or binding context that is
        /// <see cref="INavigatedAware"/> receives the parameters.
        /// </summary>
        Task NavigateAsync(string path, INavigationParameters parameters = null);

        Task GoBackAsync();
    }
}
