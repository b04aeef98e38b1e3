using System;

namespace Foundation.Core.BusinessLayer
{
    public class OperationFailedException : Exception
    {
        public OperationFailedException(string message) : base(message)
        {
        }
    }
}
