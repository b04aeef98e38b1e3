using System.Threading.Tasks;

namespace Component.Contracts.Commands
{
    /// <summary>
    /// A command whose execution can be awaited.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);
    }
}
