/*
 * Builds Xamarin.Forms Command objects for synchronous actions and AsyncCommand objects for
 * asynchronous ones. Every async command gets the IErrorHandler given to the constructor, so
 * failures of its fire-and-forget runs reach that handler.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Foundation.Core.Ui.MVVM
{
    public class FormsCommandFactoryService : ICommandFactoryService
    {
        private readonly IErrorHandler _errorHandler;
        public FormsCommandFactoryService(IErrorHandler errorHandler)
        {
            _errorHandler = errorHandler;
        }

        public ICommand Create(Action toExecute)
        {
            return new Command(toExecute);
        }

        public ICommand Create(Action<object> toExecute)
        {
            return new Command(toExecute);
        }

        public ICommand Create<T>(Action<T> toExecute)
        {
            return new Command<T>(toExecute);
        }

        /// <summary>
        /// The bool is captured once: Create(action, false) yields a command that stays disabled,
        /// because re-evaluating the lambda returns the same captured value.
        /// </summary>
        public ICommand Create(Action toExecute, bool canExecute)
        {
            return new Command(toExecute, () => canExecute);
        }

        public ICommand Create(Action<object> toExecute, bool canExecute)
        {
            return new Command(toExecute, _ => canExecute);
        }

        public IAsyncCommand CreateAsync(Func<Task> toExecute)
        {
            return new AsyncCommand(toExecute, errorHandler: _errorHandler);
        }

        public IAsyncCommand CreateAsync(Func<object, Task> toExecute)
        {
            return new AsyncCommand(toExecute, errorHandler: _errorHandler);
        }

        /// <summary>
        /// Follows the same fixed-value rule as the sync overloads, and AsyncCommand also reports
        /// false while a run is in progress.
        /// </summary>
        public IAsyncCommand CreateAsync(Func<Task> toExecute, bool canExecute)
        {
            return new AsyncCommand(toExecute, () => canExecute, _errorHandler);
        }
    }
}
