/*
 * Runs actions on the Forms main thread through Device.BeginInvokeOnMainThread, which queues the
 * action and returns without waiting for it.
 */
using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Xamarin.Forms;

namespace Foundation.Core.Ui.Services
{
    public class FormsUiThreadProviderService : IUiThreadProviderService
    {
        public void ExecuteOnUiThread(Action toExecute)
        {
            RunOnMainThread(toExecute);
        }

        private static void RunOnMainThread(Action toExecute)
        {
            Device.BeginInvokeOnMainThread(toExecute);
        }

        /// <summary>
        /// Runs toExecute on the main thread and logs any exception instead of rethrowing it.
        /// Whether it succeeded or threw, a thread pool task then queues callbackOnExecuted back
        /// onto the main thread, so the callback runs in a later main-thread pass rather than
        /// inline.
        /// </summary>
        public void ExecuteOnUiThreadWithCallback(Action toExecute, Action callbackOnExecuted)
        {
            var runOnUiThreadAction = new Action(
                () =>
                {
                    try
                    {
                        toExecute.Invoke();
                    }
                    catch (Exception e)
                    {
                        Log.Exception(e);
                    }
                    finally
                    {
                        Task.Run(
                            () =>
                            {
                                try
                                {
                                    ExecuteOnUiThread(callbackOnExecuted);
                                }
                                catch (Exception e)
                                {
                                    Log.Exception(e);
                                }
                            });
                    }
                });
            ExecuteOnUiThread(runOnUiThreadAction);
        }
    }
}
