using System.Collections.Generic;

namespace VideoCall.Core.Models
{
    /// <summary>
    /// What a join needs: filled from the push payload and the backend's VOIP configuration; the
    /// platform puts its call view and context in CallView and Context.
    /// </summary>
    public class CallArgs
    {
        public string Name { get; set; }
        public string SessionId { get; set; }
        public CallType CallType { get; set; }
        public string DomainName { get; set; }
        public string DomainKey { get; set; }
        public string WebSyncUrl { get; set; }
        public IList<IceLinkServer> IceLinkServers { get; set; }
        public object CallView { get; set; }
        public object Context { get; set; }
    }
}
