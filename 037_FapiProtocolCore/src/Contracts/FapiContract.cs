using System;

namespace FapiProtocol.Core.Contracts
{
    /// <summary>A FAPI service contract a hearing aid reports: service id and contract version.</summary>
    public class FapiContract
    {
        public int Id { get; set; }

        public Version Version { get; set; }
    }
}
