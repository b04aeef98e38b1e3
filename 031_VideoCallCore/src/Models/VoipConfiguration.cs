using System.Collections.Generic;
using Newtonsoft.Json;

namespace VideoCall.Core.Models
{
    /// <summary>
    /// The backend's answer to the VOIP configuration request: signalling server and ICE servers.
    /// </summary>
    public class VoipConfiguration
    {
        public string DomainName { get; set; }
        public string DomainKey { get; set; }
        public string WebSyncUrl { get; set; }
        public IList<IceLinkServer> IceLinkServers { get; set; }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
