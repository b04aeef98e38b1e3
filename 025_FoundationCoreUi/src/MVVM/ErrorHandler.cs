/*
 * Default IErrorHandler that writes the exception to the shared Log; HandleError is virtual, so a
 * subclass can handle errors differently.
 */
using System;
using Foundation.Core.BusinessLayer.Logger;

namespace Foundation.Core.Ui.MVVM
{
    public class ErrorHandler : IErrorHandler
    {
        public virtual void HandleError(Exception ex)
        {
            Log.Exception(ex);
        }
    }
}
