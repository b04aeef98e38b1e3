// Stand-in for the ASP.NET SignalR 2 hub of the video-call signalling server: the classic SignalR
// HTTP protocol (negotiate, connect/reconnect over serverSentEvents or longPolling, start, send, poll,
// abort, ping) with just the hub behaviour the app uses: "RegisterClientWithNotification" is
// acknowledged with "AckRegister", any other invocation is relayed to the other connections
// registered for the same HCP id.
using System;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace Backend
{
    internal class SignalRHub
    {
        private const string RegisterMethod = "RegisterClientWithNotification";
        private const string AckMethod = "AckRegister";

        private readonly ConcurrentDictionary<string, HubConnection> _connections = new ConcurrentDictionary<string, HubConnection>();
        private readonly double _disconnectTimeoutSeconds;
        private readonly TimeSpan _keepAliveInterval;
        private readonly CancellationToken _stopping;

        /// <summary>As a SignalR 2 server does, keep-alives go out every third of the disconnect timeout.</summary>
        public SignalRHub(double disconnectTimeoutSeconds, CancellationToken stopping)
        {
            _disconnectTimeoutSeconds = disconnectTimeoutSeconds;
            _keepAliveInterval = TimeSpan.FromSeconds(disconnectTimeoutSeconds / 3);
            _stopping = stopping;
        }

        private class HubConnection
        {
            public string Id;
            public string Token;
            public string HcpId;
            public string PatientAppId;
            public long Cursor;
            public readonly Channel<JsonObject> Outgoing = Channel.CreateUnbounded<JsonObject>();
        }

        public Task Handle(HttpContext context, string token)
        {
            switch (((string)context.Request.RouteValues["action"] ?? string.Empty).ToLowerInvariant())
            {
                case "negotiate":
                    return Negotiate(context, token);
                case "ping":
                    return context.Response.WriteAsync("{\"Response\":\"pong\"}");
            }

            var connection = FindConnection(context, token);
            if (connection == null)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return context.Response.WriteAsync("Unknown connection token");
            }

            var transport = context.Request.Query["transport"].ToString();
            switch (((string)context.Request.RouteValues["action"]).ToLowerInvariant())
            {
                case "connect":
                case "reconnect":
                    return transport == "serverSentEvents" ? StreamEvents(context, connection) : Poll(context, connection, true);
                case "poll":
                    return Poll(context, connection, false);
                case "start":
                    return context.Response.WriteAsync("{\"Response\":\"started\"}");
                case "send":
                    return Send(context, connection);
                case "abort":
                    _connections.TryRemove(connection.Id, out _);
                    connection.Outgoing.Writer.TryComplete();
                    return Task.CompletedTask;
                default:
                    context.Response.StatusCode = StatusCodes.Status404NotFound;
                    return Task.CompletedTask;
            }
        }

        private Task Negotiate(HttpContext context, string token)
        {
            var connection = new HubConnection { Id = Guid.NewGuid().ToString(), Token = token };
            _connections[connection.Id] = connection;
            var response = new JsonObject
            {
                ["Url"] = context.Request.PathBase + "/signalr",
                ["ConnectionToken"] = connection.Id,
                ["ConnectionId"] = connection.Id,
                ["KeepAliveTimeout"] = _keepAliveInterval.TotalSeconds * 2,
                ["DisconnectTimeout"] = _disconnectTimeoutSeconds,
                ["ConnectionTimeout"] = _keepAliveInterval.TotalSeconds,
                ["TryWebSockets"] = false,
                ["ProtocolVersion"] = context.Request.Query["clientProtocol"].ToString(),
                ["TransportConnectTimeout"] = 5.0,
                ["LongPollDelay"] = 0.0
            };
            return context.Response.WriteAsync(response.ToJsonString());
        }

        /// <summary>A connection is found by its token and only for the bearer token that negotiated it.</summary>
        private HubConnection FindConnection(HttpContext context, string token)
        {
            var connectionToken = context.Request.Query["connectionToken"].ToString();
            return _connections.TryGetValue(connectionToken, out var connection) && connection.Token == token ? connection : null;
        }

        private async Task StreamEvents(HttpContext context, HubConnection connection)
        {
            context.Response.ContentType = "text/event-stream";
            await context.Response.WriteAsync("data: initialized\n\n");
            await context.Response.WriteAsync($"data: {Persistent(connection, new JsonArray(), true).ToJsonString()}\n\n");
            await context.Response.Body.FlushAsync();

            using var cancellation = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted, _stopping);
            try
            {
                while (true)
                {
                    var messages = Drain(connection);
                    // An empty object is the keep-alive.
                    var data = messages.Count > 0 ? Persistent(connection, messages, false).ToJsonString() : "{}";
                    await context.Response.WriteAsync($"data: {data}\n\n", cancellation.Token);
                    await context.Response.Body.FlushAsync(cancellation.Token);
                    using var wait = CancellationTokenSource.CreateLinkedTokenSource(cancellation.Token);
                    wait.CancelAfter(_keepAliveInterval);
                    try
                    {
                        if (!await connection.Outgoing.Reader.WaitToReadAsync(wait.Token))
                        {
                            return;
                        }
                    }
                    catch (OperationCanceledException) when (!cancellation.IsCancellationRequested)
                    {
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // The client went away or the server is stopping: the stream simply ends.
            }
        }

        /// <summary>Long polling: a connect answers at once (initialized), a poll waits for messages or the poll timeout.</summary>
        private async Task Poll(HttpContext context, HubConnection connection, bool initialize)
        {
            context.Response.ContentType = "application/json";
            if (!initialize)
            {
                using var cancellation = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted, _stopping);
                cancellation.CancelAfter(_keepAliveInterval);
                try
                {
                    await connection.Outgoing.Reader.WaitToReadAsync(cancellation.Token);
                }
                catch (OperationCanceledException)
                {
                    if (_stopping.IsCancellationRequested || context.RequestAborted.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }

            await context.Response.WriteAsync(Persistent(connection, Drain(connection), initialize).ToJsonString());
        }

        private async Task Send(HttpContext context, HubConnection connection)
        {
            // The client posts "data=<invocation>" url-encoded but without a form content type.
            string body;
            using (var reader = new StreamReader(context.Request.Body))
            {
                body = await reader.ReadToEndAsync();
            }

            var form = QueryHelpers.ParseQuery(body);
            var invocation = JsonNode.Parse(form["data"].ToString()) as JsonObject;
            var hub = (string)invocation?["H"];
            var method = (string)invocation?["M"];
            var args = invocation?["A"] as JsonArray ?? new JsonArray();
            if (hub == null || method == null)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }

            if (string.Equals(method, RegisterMethod, StringComparison.OrdinalIgnoreCase))
            {
                connection.HcpId = args.Count > 0 ? args[0]?.ToString() : null;
                connection.PatientAppId = args.Count > 1 ? args[1]?.ToString() : null;
                Enqueue(connection, hub, AckMethod, new JsonArray($"Registered {connection.PatientAppId} with {connection.HcpId}"));
            }
            else
            {
                foreach (var other in _connections.Values.Where(c => c != connection && c.HcpId != null && c.HcpId == connection.HcpId))
                {
                    Enqueue(other, hub, method, (JsonArray)args.DeepClone());
                }
            }

            await context.Response.WriteAsync(new JsonObject { ["I"] = invocation["I"]?.DeepClone() }.ToJsonString());
        }

        private static void Enqueue(HubConnection connection, string hub, string method, JsonArray args)
        {
            connection.Outgoing.Writer.TryWrite(new JsonObject { ["H"] = hub, ["M"] = method, ["A"] = args });
        }

        private static JsonArray Drain(HubConnection connection)
        {
            var messages = new JsonArray();
            while (connection.Outgoing.Reader.TryRead(out var message))
            {
                messages.Add(message);
            }

            return messages;
        }

        private static JsonObject Persistent(HubConnection connection, JsonArray messages, bool initialize)
        {
            var response = new JsonObject { ["C"] = Interlocked.Increment(ref connection.Cursor).ToString(), ["M"] = messages };
            if (initialize)
            {
                response["S"] = 1;
            }

            return response;
        }
    }
}
