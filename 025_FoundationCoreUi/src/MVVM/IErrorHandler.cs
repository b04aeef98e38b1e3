using System;

namespace Foundation.Core.Ui.MVVM
{
    /// <summary>
    /// Receives the exceptions of fire-and-forget work such as async commands.
    /// </summary>
    public interface IErrorHandler
    {
        void HandleError(Exception ex);
    }
}
