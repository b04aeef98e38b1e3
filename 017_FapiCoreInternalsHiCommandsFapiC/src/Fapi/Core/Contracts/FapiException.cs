using System;

namespace Fapi.Core.Contracts
{
    public class FapiException : Exception
    {
        public FapiException(string message) : base(message)
        {
        }
    }
}
