using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Component.Contracts.Commands;

namespace Component.Command
{
    /// <summary>
    /// Cannot run again while an execution is in progress; raises CanExecuteChanged after each
    /// attempt.
    /// </summary>
    public class AsyncCommand : IAsyncCommand
    {
        private bool _isExecuting;
        private readonly Func<object, Task> _execute;
        private readonly Func<object, bool> _canExecute;

        public event EventHandler CanExecuteChanged;

        public AsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public async Task ExecuteAsync(object parameter)
        {
            if (CanExecute(parameter))
            {
                try
                {
                    _isExecuting = true;
                    RaiseCanExecuteChanged();
                    await _execute(parameter);
                }
                finally
                {
                    _isExecuting = false;
                }
            }

            RaiseCanExecuteChanged();
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting && (_canExecute?.Invoke(parameter) ?? true);
        }

        /// <summary>
        /// Starts the execution without waiting for it (as a bound button does); a failure is
        /// written to the trace.
        /// </summary>
        public void Execute(object parameter)
        {
            ExecuteAsync(parameter).ContinueWith(
                t => Trace.TraceError("AsyncCommand failed: " + t.Exception),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
