using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;

namespace BleWrapper.Core.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Runs the task without awaiting it; a failure is logged instead of being lost.
        /// </summary>
        public static void AsFireAndForget(this Task task)
        {
            task.ContinueWith(t => Log.Exception(t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
