/*
 * Awaits a task without making the caller wait and passes any exception to the optional handler;
 * with no handler the exception is dropped.
 */
using System;
using System.Threading.Tasks;

namespace Foundation.Core.Ui.MVVM
{
    public static class TaskExtension
    {
        public static async void FireAndForgetSafeAsync(this Task task, IErrorHandler handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }
    }
}
