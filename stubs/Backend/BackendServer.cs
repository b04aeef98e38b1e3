// Stand-in for the app's backend servers: hosts the vibe API endpoints and the SignalR hub on loopback.
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace Backend
{
    public class BackendServer
    {
        public const string PairingIdPath = "/vibeapi/v1/user/device/arcpairing";
        public const string VoipConfigurationPath = "/vibeapi/v1/videocall/voipconfiguration";

        private readonly PairingIdStore _pairingIds = new PairingIdStore();
        private readonly VoipConfigurationStore _voipConfigurations = new VoipConfigurationStore();
        private readonly double _hubDisconnectTimeoutSeconds;
        private WebApplication _app;
        private SignalRHub _hub;

        /// <param name="hubDisconnectTimeoutSeconds">How long a hub client keeps reconnecting before it gives the connection up.</param>
        public BackendServer(double hubDisconnectTimeoutSeconds = 30)
        {
            _hubDisconnectTimeoutSeconds = hubDisconnectTimeoutSeconds;
        }

        /// <summary>http://127.0.0.1:port (no trailing slash), known once started.</summary>
        public string BaseUrl { get; private set; }

        public int Port { get; private set; }

        /// <summary>Starts listening on 127.0.0.1:port; port 0 picks a free one.</summary>
        public async Task StartAsync(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, port));
            builder.Services.Configure<HostOptions>(o => o.ShutdownTimeout = TimeSpan.FromSeconds(2));
            _app = builder.Build();
            var lifetime = _app.Services.GetRequiredService<IHostApplicationLifetime>();
            _hub = new SignalRHub(_hubDisconnectTimeoutSeconds, lifetime.ApplicationStopping);

            _app.MapGet(PairingIdPath, context => WithToken(context, token => _pairingIds.Get(context, token)));
            _app.MapPost(PairingIdPath, context => WithToken(context, token => _pairingIds.Post(context, token)));
            _app.MapGet(VoipConfigurationPath, context => WithToken(context, token => _voipConfigurations.Get(context, token)));
            _app.MapPost(VoipConfigurationPath, context => WithToken(context, token => _voipConfigurations.Get(context, token)));
            _app.Map("/signalr/{action}", context => WithToken(context, token => _hub.Handle(context, token)));

            await _app.StartAsync();
            var address = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            Port = new Uri(address).Port;
            BaseUrl = $"http://127.0.0.1:{Port}";
        }

        public Task WaitForShutdownAsync() => _app.WaitForShutdownAsync();

        /// <summary>Stops listening; open hub streams are closed, so their clients see the hub drop.</summary>
        public async Task StopAsync()
        {
            if (_app == null)
            {
                return;
            }

            await _app.StopAsync();
            await _app.DisposeAsync();
            _app = null;
        }

        /// <summary>Every endpoint wants "Authorization: Bearer &lt;token&gt;"; without one it answers 401.</summary>
        private static Task WithToken(HttpContext context, Func<string, Task> handle)
        {
            var header = context.Request.Headers.Authorization.ToString();
            const string scheme = "Bearer ";
            var token = header.StartsWith(scheme, StringComparison.OrdinalIgnoreCase) ? header.Substring(scheme.Length).Trim() : string.Empty;
            if (token.Length == 0)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return Task.CompletedTask;
            }

            return handle(token);
        }
    }
}
