using Component.Contracts.Models;

namespace Component.Contracts
{
    /// <summary>
    /// Implemented by pages or view models that take the parameters of the navigation to them.
    /// </summary>
    public interface INavigatedAware
    {
        void OnNavigatedTo(INavigationParameters parameters);
    }
}
