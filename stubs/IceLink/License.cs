// Stand-in for FM.IceLink's licence check. It can verify no key, so the licence is never valid and
// every licensed operation of this stand-in is refused with a LicenseException.
using System;

namespace FM.IceLink
{
    public class License
    {
        private static readonly License _current = new License();

        public static License Current => _current;

        /// <summary>Always false: no key can be verified here.</summary>
        public bool IsValid => false;

        /// <summary>Takes the key; it is not accepted, so Current stays invalid.</summary>
        public static void SetKey(string key)
        {
            Log.Write(LogLevel.Error, "License", "The licence key could not be verified.");
        }

        internal static LicenseException Refusal(string operation)
        {
            var exception = new LicenseException($"{operation} refused: the IceLink licence is not valid.");
            Log.Write(LogLevel.Error, "License", exception.Message);
            return exception;
        }
    }

    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message)
        {
        }
    }
}
