using System.Threading.Tasks;
using System.Windows.Input;

namespace Foundation.Core.Ui.MVVM
{
    /// <summary>
    /// A command whose execution can be awaited.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);

        void RaiseCanExecuteChanged();
    }
}
