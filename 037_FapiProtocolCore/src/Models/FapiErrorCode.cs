namespace FapiProtocol.Core.Models
{
    /// <summary>Error code a hearing aid returns for a FAPI command; 0 means the command succeeded.</summary>
    public enum FapiErrorCode : byte
    {
        Success = 0
    }
}
