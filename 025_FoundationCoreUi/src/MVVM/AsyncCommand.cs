/*
 * Wraps an asynchronous delegate as a command that will not start again while a run is still in
 * progress. Execute starts ExecuteAsync without waiting for it and sends any exception to the
 * optional IErrorHandler through TaskExtension. ExecuteAsync checks CanExecute, sets the busy flag
 * around the awaited delegate, and raises CanExecuteChanged once the run is over or was skipped.
 */
using System;
using System.Threading.Tasks;

namespace Foundation.Core.Ui.MVVM
{
    public class AsyncCommand : IAsyncCommand
    {
        /// <summary>
        /// True only while the delegate is being awaited. It makes CanExecute return false, so a
        /// second execution requested during a run is ignored.
        /// </summary>
        private bool _isExecuting;
        private readonly Func<object, Task> _execute;
        private readonly Func<object, bool> _canExecute;
        private readonly IErrorHandler _errorHandler;

        public event EventHandler CanExecuteChanged;

        public AsyncCommand(
            Func<object, Task> execute,
            Func<object, bool> canExecute = null,
            IErrorHandler errorHandler = null)
        {
            _execute = execute;
            _canExecute = canExecute;
            _errorHandler = errorHandler;
        }

        /// <summary>
        /// Adapts parameterless delegates by ignoring the command parameter; a null canExecute
        /// becomes a check that returns true.
        /// </summary>
        public AsyncCommand(
            Func<Task> execute,
            Func<bool> canExecute = null,
            IErrorHandler errorHandler = null)
            : this(o => execute(), o => canExecute?.Invoke() ?? true, errorHandler)
        {
        }

        public async Task ExecuteAsync(object parameter)
        {
            if (CanExecute(parameter))
            {
                try
                {
                    _isExecuting = true;
                    await _execute(parameter);
                }
                finally
                {
                    _isExecuting = false;
                }
            }

            // Runs after the finally block, so listeners that query CanExecute now see the busy
            // flag cleared. It is raised even when CanExecute refused the run.
            RaiseCanExecuteChanged();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting && (_canExecute?.Invoke(parameter) ?? true);
        }

        public void Execute(object parameter)
        {
            TaskExtension.FireAndForgetSafeAsync(ExecuteAsync(parameter), _errorHandler);
        }
    }
}
