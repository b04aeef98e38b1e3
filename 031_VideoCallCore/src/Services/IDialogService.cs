/*
 * Declares a contract for showing, checking and closing a dialog box.
 */
using System;
namespace VideoCall.Core.Services
{
    public interface IDialogService
    {
        /// <summary>
        /// The cancel label and accept callback are optional, defaulting to empty and null.
        /// </summary>
        void ShowDialogBox(string title, string message, string accept, string cancel = "", Action acceptCallback = null);
        bool IsDialogBoxShown();
        void CloseDialogBox();
    }
}
