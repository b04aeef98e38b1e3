/*
 * Runs work on the Xamarin.Forms main thread by passing each call to Device. The Invoke overloads
 * return tasks that complete once the work has run there, while ExecuteOnUiThread only queues it.
 * ExecuteOnUiThreadWithCallback chains two queued steps so that the callback follows the action.
 */
using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Xamarin.Forms;

namespace Foundation.Core.Ui.MVVM
{
    public class FormsUiThreadProvider : IUiThreadProvider
    {
        public void ExecuteOnUiThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        public Task InvokeOnMainThreadAsync(Action action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }

        public Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            return Device.InvokeOnMainThreadAsync(funcTask);
        }

        public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return Device.InvokeOnMainThreadAsync(funcTask);
        }

        public Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            return Device.InvokeOnMainThreadAsync(func);
        }

        /// <summary>
        /// The callback runs after toExecute even when toExecute throws, because it is queued from
        /// the finally block; the exception is logged, not rethrown.
        /// </summary>
        public void ExecuteOnUiThreadWithCallback(Action toExecute, Action callbackOnExecuted)
        {
            Action executionOnMainThread = () =>
            {
                try
                {
                    toExecute();
                }
                catch (Exception e)
                {
                    Log.Exception(e);
                }
                finally
                {
                    // Queued from a thread-pool task, so the callback reaches the main thread in a
                    // later turn. The catch below covers only the queuing call, not the callback's
                    // own run.
                    Task.Run(
                        () =>
                        {
                            try
                            {
                                ExecuteOnUiThread(callbackOnExecuted);
                            }
                            catch (Exception exception)
                            {
                                Log.Exception(exception);
                            }
                        });
                }
            };

            ExecuteOnUiThread(executionOnMainThread);
        }
    }
}
