using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Component.PairingIdSync;
using Component.PairingIdSync.Forms;
using Component.PairingIdSync.Model;
using Component.PairingIdSync.Services;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Component.Tests
{
    /// <summary>
    /// The pairing-id service against a local HTTP server that answers as the backend does.
    /// </summary>
    public class PairingIdTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly MemoryConfigurationService _configuration = new MemoryConfigurationService();
        private readonly Dialogs _dialogs = new Dialogs();
        private readonly Network _network = new Network { IsConnected = true };
        public readonly List<string> Requests = new List<string>();
        private int _status = 200;
        private string _body = "{\"left\":5,\"right\":5}";

        public PairingIdTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/prod/");
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/staging/");
            _listener.Start();
            Config.ProductionBaseUrl = $"http://127.0.0.1:{port}/prod";
            Config.StagingBaseUrl = $"http://127.0.0.1:{port}/staging";
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); } catch { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {context.Request.Headers["Authorization"]} {body}".Trim());
                context.Response.StatusCode = _status;
                var bytes = System.Text.Encoding.UTF8.GetBytes(_status == 200 && context.Request.HttpMethod == "GET" ? _body : "");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();

        private PairingIdSyncService CreateService()
        {
            var web = new PairingIdWebService(NullLogger<IPairingIdWebService>.Instance, new HttpClientDecorator(new HttpClient()), _dialogs, _configuration);
            return new PairingIdSyncService(NullLogger<IPairingIdSyncService>.Instance, web, _configuration, _dialogs, _network, _dialogs);
        }

        private PairingId Stored => _configuration.Values.TryGetValue(ConfigurationKeys.PairingId.Id, out var v) ? (PairingId)v : null;

        [Fact]
        public async Task OfflineSend_ShowsTheNetworkDialog_CallsNothing()
        {
            _network.IsConnected = false;
            Assert.False(await CreateService().SendPairingId(new PairingId { Left = 2, Right = 2 }, "token-a"));
            Assert.Equal(new[] { "network" }, _dialogs.Calls);
            Assert.Empty(Requests);
        }

        [Fact]
        public async Task RefusedGet_ShowsErrorAndGivesTheEmptyId_OrThrowsWhenAsked()
        {
            _status = 401;
            Assert.Equal(-1, (await CreateService().GetPairingId("token-a")).Right);
            Assert.Null(Stored);
            Assert.Equal(new[] { "loader", "error", "dismiss" }, _dialogs.Calls);

            var web = new PairingIdWebService(NullLogger<IPairingIdWebService>.Instance, new HttpClientDecorator(new HttpClient()), _dialogs, _configuration);
            await Assert.ThrowsAsync<HttpRequestException>(() => web.GetPairingId("token-a", true));
        }

        private class Dialogs : IErrorDialogService, IActivityLoaderDialogService
        {
            public readonly List<string> Calls = new List<string>();
            public Task<bool> ShowNetworkErrorDialog() { Calls.Add("network"); return Task.FromResult(true); }
            public Task<bool> ShowErrorDialog() { Calls.Add("error"); return Task.FromResult(true); }
            public Task ShowLoader() { Calls.Add("loader"); return Task.CompletedTask; }
            public Task DismissLoader() { Calls.Add("dismiss"); return Task.CompletedTask; }
        }

        private class Network : INetworkService
        {
            public bool IsConnected { get; set; }
        }
    }
}
