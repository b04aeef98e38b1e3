using System.Threading.Tasks;

namespace Component.Contracts
{
    /// <summary>
    /// Views (pages, popups, content views) by path. The views are created through dependency
    /// injection, so they are registered in the service collection as well.
    /// </summary>
    public interface IViewRepository
    {
        void Register<TView>(string path);

        /// <summary>
        /// The view registered under path, as T.
        /// </summary>
        Task<T> Retrieve<T>(string path);
    }
}
