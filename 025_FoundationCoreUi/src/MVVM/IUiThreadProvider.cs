using System;
using System.Threading.Tasks;

namespace Foundation.Core.Ui.MVVM
{
    /// <summary>
    /// Runs work on the UI thread.
    /// </summary>
    public interface IUiThreadProvider
    {
        void ExecuteOnUiThread(Action action);

        Task InvokeOnMainThreadAsync(Action action);

        Task InvokeOnMainThreadAsync(Func<Task> funcTask);

        Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask);

        Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);

        void ExecuteOnUiThreadWithCallback(Action toExecute, Action callbackOnExecuted);
    }
}
