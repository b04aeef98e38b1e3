// Stand-in for the backend's video-call (VOIP) configuration endpoint.
using System;
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    internal class VoipConfigurationStore
    {
        private readonly ConcurrentDictionary<string, string> _domainKeys = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Answers the signalling (WebSync) and ICE servers at the address the request came to, with a
        /// domain key kept per bearer token; the request-id header is echoed back.
        /// </summary>
        public Task Get(HttpContext context, string token)
        {
            var host = context.Request.Host.Host;
            var hostAndPort = context.Request.Host.ToString();
            var domainKey = _domainKeys.GetOrAdd(token, _ => Guid.NewGuid().ToString());
            var requestId = context.Request.Headers["request-id"].ToString();
            if (requestId.Length > 0)
            {
                context.Response.Headers["request-id"] = requestId;
            }

            var configuration = new JsonObject
            {
                ["DomainName"] = host,
                ["DomainKey"] = domainKey,
                ["WebSyncUrl"] = $"http://{hostAndPort}/websync.ashx",
                ["IceLinkServers"] = new JsonArray
                {
                    new JsonObject { ["Url"] = $"stun:{host}:3478", ["Username"] = null, ["Password"] = null },
                    new JsonObject { ["Url"] = $"turn:{host}:3478", ["Username"] = "user-" + domainKey.Substring(0, 8), ["Password"] = domainKey }
                }
            };
            return context.Response.WriteAsJsonAsync(configuration);
        }
    }
}
