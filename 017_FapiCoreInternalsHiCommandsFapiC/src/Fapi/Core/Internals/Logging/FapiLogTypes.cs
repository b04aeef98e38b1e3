namespace Fapi.Core.Internals.Logging
{
    /// <summary>Log categories of the FAPI module (names of the log entries Fapi.Init creates).</summary>
    public static class FapiLogTypes
    {
        public const string FapiCommunication = "FapiCommunication";

        public const string FapiDiagnostics = "FapiDiagnostics";
    }
}
