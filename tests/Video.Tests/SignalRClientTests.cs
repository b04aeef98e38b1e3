using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Backend;
using Logger.Contracts;
using SignalRClient;
using SignalRClient.Contracts;
using Xunit;

namespace Video.Tests
{
    public class SignalRClientTests
    {
        private class RecordingLogger : ILogger
        {
            public readonly ConcurrentQueue<string> Entries = new ConcurrentQueue<string>();

            public void Log(LogMessage logMessage) => Entries.Enqueue(logMessage.ToString());

            public void LogAndPopulate(string source, string message, IDictionary<string, string> properties = null, string caller = null)
                => Entries.Enqueue($"{source} {message} {string.Join(",", properties?.Select(p => p.Key + "=" + p.Value) ?? new string[0])}");

            public void LogAndPopulate(LogMessage logMessage, IDictionary<string, string> properties = null, string caller = null)
                => Entries.Enqueue(logMessage.ToString());

            public int Registrations => Entries.Count(e => e.EndsWith("END Result=True"));
        }

        private static (SignalRClient.SignalRClient Client, RecordingLogger Logger) NewClient()
        {
            var logger = new RecordingLogger();
            return (new SignalRClient.SignalRClient(new HubConnectionWrapperFactory(), logger, new DelayedCallback(TimeSpan.FromSeconds(30))), logger);
        }

        private static SignalRClientSettings Settings(BackendServer server, string token, string appId) => new SignalRClientSettings
        {
            Url = server.BaseUrl + "/",
            HubName = "NotificationHub",
            ConnectionToken = token,
            RequestId = Guid.NewGuid().ToString(),
            HcpConnexxId = "hcp-1",
            PatientAppId = appId,
            AutoReconnectEnbaled = true,
            HubConnectionDeadlockErrorTimeout = 10,
            SignalRHubConnectionTimeout = 10000,
            SignalRReconnectTimeout = 300
        };

        [Fact]
        public async Task ReconnectsAndRegistersAgainAfterTheHubDrops()
        {
            var server = new BackendServer(hubDisconnectTimeoutSeconds: 1.5);
            await server.StartAsync(0);
            var port = server.Port;
            var (client, logger) = NewClient();
            Assert.True(await client.Start(Settings(server, "token-a", "app-a"), () => { }));

            await server.StopAsync();
            await WaitFor(() => logger.Entries.Any(e => e.Contains("to Disconnected")));
            server = new BackendServer(hubDisconnectTimeoutSeconds: 1.5);
            await server.StartAsync(port);
            try
            {
                await WaitFor(() => logger.Registrations == 2);
            }
            finally
            {
                await client.Stop();
                await server.StopAsync();
            }
        }

        [Fact]
        public async Task StartingAgainClosesTheEarlierConnection()
        {
            var server = new BackendServer();
            await server.StartAsync(0);
            var (client, _) = NewClient();
            var (sender, _) = NewClient();
            var relayed = 0;
            var settings = Settings(server, "token-a", "app-a");
            Action subscribe = () => client.RegisterOnHubInvokation<string, string>("Relay", (a, b) => Interlocked.Increment(ref relayed));
            Assert.True(await client.Start(settings, subscribe));
            Assert.True(await client.Start(settings, subscribe));
            Assert.True(await sender.Start(Settings(server, "token-b", "app-b"), () => { }));
            try
            {
                await sender.Invoke("Relay", "a", "b");
                await WaitFor(() => relayed > 0);
                await Task.Delay(500);
                Assert.Equal(1, relayed);
            }
            finally
            {
                await client.Stop();
                await sender.Stop();
                await server.StopAsync();
            }
        }

        private static async Task WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 300 && !condition(); i++)
                await Task.Delay(100);
            Assert.True(condition());
        }

        [Fact]
        public async Task NoFurtherConnectionAfterARefusedTokenOrAfterStop()
        {
            var server = new BackendServer(hubDisconnectTimeoutSeconds: 1.5);
            await server.StartAsync(0);
            var (refused, refusedLog) = NewClient();
            var (stopped, stoppedLog) = NewClient();
            var settings = Settings(server, "token-b", "app-b");
            settings.SignalRReconnectTimeout = 2000;
            Assert.False(await refused.Start(Settings(server, "", "app-a"), () => { }));
            Assert.Contains(refusedLog.Entries, e => e.Contains("Could not authorize against hub"));
            Assert.True(await stopped.Start(settings, () => { }));

            await server.StopAsync();
            await WaitFor(() => stoppedLog.Entries.Any(e => e.Contains("to Disconnected")));
            await stopped.Stop();

            // Once the pending reconnect has given up, nothing else can open a connection.
            await WaitFor(() => new[] { refusedLog, stoppedLog }.All(l => l.Entries.Any(e => e.Contains("Aborting reconnection"))));
            Assert.Equal(1, refusedLog.Entries.Count(e => e.Contains("to Connecting")));
            Assert.Equal(1, stoppedLog.Entries.Count(e => e.Contains("to Connecting")));
        }
    }
}
