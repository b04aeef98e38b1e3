using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Foundation.Core.Ui.MVVM
{
    /// <summary>
    /// Creates the commands view models bind to; async commands report failures to the error handler.
    /// </summary>
    public interface ICommandFactoryService
    {
        ICommand Create(Action toExecute);

        ICommand Create(Action<object> toExecute);

        ICommand Create<T>(Action<T> toExecute);

        ICommand Create(Action toExecute, bool canExecute);

        ICommand Create(Action<object> toExecute, bool canExecute);

        IAsyncCommand CreateAsync(Func<Task> toExecute);

        IAsyncCommand CreateAsync(Func<object, Task> toExecute);

        IAsyncCommand CreateAsync(Func<Task> toExecute, bool canExecute);
    }
}
