using System;

namespace Foundation.Core.BusinessLayer.Manager
{
    public class RequestPermissionResultEventArgs : EventArgs
    {
        public RequestPermissionResultEventArgs(bool granted, bool doNotAskAgain)
        {
            Granted = granted;
            DoNotAskAgain = doNotAskAgain;
        }

        public bool Granted { get; }

        public bool DoNotAskAgain { get; }
    }
}
