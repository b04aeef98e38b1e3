using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Backend;
using Component.Contracts;
using Component.Contracts.Models;
using Component.PairingIdSync;
using Component.PairingIdSync.Forms;
using Component.PairingIdSync.Model;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using Stubs.SignIn;
using Xunit;

namespace App.Tests
{
    /// <summary>The pairing-id branches ServiceJobTests leaves open: app reset, empty token, refused POST, staging.</summary>
    public class PairingBranchTests
    {
        private const string Account = "bob@example.org";
        private const string ErrorTitle = "Something went wrong #TA-PairingDialogTitle";

        /// <summary>Runs the body with backend replacements on loopback, the first one the program's backend setting;
        /// then restores the setting and stops them.</summary>
        private static void WithBackends(int count, Action<BackendServer[]> body)
        {
            var previousUrl = Environment.GetEnvironmentVariable("HEARINGAPP_BACKEND_URL");
            var previousConfig = (Config.ProductionBaseUrl, Config.StagingBaseUrl);
            var servers = new BackendServer[count];
            try
            {
                for (var i = 0; i < count; i++)
                {
                    servers[i] = new BackendServer();
                    Task.Run(() => servers[i].StartAsync(0)).GetAwaiter().GetResult();
                }
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", servers[0].BaseUrl);
                body(servers);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", previousUrl);
                (Config.ProductionBaseUrl, Config.StagingBaseUrl) = previousConfig;
                foreach (var server in servers)
                    Task.Run(() => server?.StopAsync() ?? Task.CompletedTask).GetAwaiter().GetResult();
            }
        }

        private static void Post(BackendServer server, string token, int id)
        {
            using var http = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, server.BaseUrl + BackendServer.PairingIdPath)
            {
                Content = new StringContent($"{{\"left\":{id},\"right\":{id}}}")
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            Assert.True(Task.Run(() => http.SendAsync(request)).GetAwaiter().GetResult().IsSuccessStatusCode);
        }

        private static T Resolve<T>() where T : class => BasicLocator.CurrentBasic.Resolve<T>();

        private static T Stored<T>(ConfigurationKey<T> key) =>
            Task.Run(() => Resolve<IConfigurationService>().GetConfiguration(key)).GetAwaiter().GetResult();

        private static HostSession StartAtIntroduction()
        {
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");
            return app;
        }

        /// <summary>Runs a call off the UI thread; shows the screen once it waits on a dialog, whose OK is then tapped.</summary>
        private static (T Result, string Dialog) ConfirmDialogOf<T>(HostSession app, Func<Task<T>> call)
        {
            var task = Task.Run(call);
            var screen = app.Run("show");
            for (var i = 0; i < 100 && !task.IsCompleted && !screen.Contains("#TA-PairingDialogOk"); i++)
                screen = app.Run("show");
            var after = app.Run("tap TA-PairingDialogOk");
            Assert.DoesNotContain("TA-PairingDialog", after);
            return (task.GetAwaiter().GetResult(), screen);
        }

        [Fact]
        public void AppResetMakesANewLocalIdWithoutAskingTheBackend()
        {
            WithBackends(1, backends =>
            {
                var backend = backends[0];
                var token = StandInAuthenticationService.CreateAccessToken(Account);
                Post(backend, token, 14);
                StartAtIntroduction();

                var id = Task.Run(() => Resolve<IPairingIdSyncService>().GetPairingId(token, isAppResetDone: true)).GetAwaiter().GetResult();

                Assert.InRange(id.Right, 1, 13);
                Assert.Equal((id.Left, id.Right), (Stored(ConfigurationKeys.PairingId).Left, Stored(ConfigurationKeys.PairingId).Right));
                Assert.True(Stored(ConfigurationKeys.IsPairingIdGenerated));
            });
        }

        [Fact]
        public void EmptyTokenShowsTheErrorDialogAndGivesTheEmptyId()
        {
            var app = StartAtIntroduction();

            var (id, dialog) = ConfirmDialogOf(app, () => Resolve<IPairingIdSyncService>().GetPairingId(" "));

            Assert.Contains(ErrorTitle, dialog);
            Assert.Equal((-1, -1), (id.Left, id.Right));
            Assert.Null(Stored(ConfigurationKeys.PairingId));
        }

        [Fact]
        public void RefusedPostShowsTheErrorDialogAndReturnsFalse()
        {
            WithBackends(1, backends =>
            {
                var backend = backends[0];
                var app = StartAtIntroduction();
                Task.Run(() => backend.StopAsync()).GetAwaiter().GetResult();

                var (sent, dialog) = ConfirmDialogOf(app, () => Resolve<IPairingIdSyncService>()
                    .SendPairingId(new PairingId { Left = 4, Right = 4 }, StandInAuthenticationService.CreateAccessToken(Account)));

                Assert.Contains(ErrorTitle, dialog);
                Assert.False(sent);
            });
        }

        [Fact]
        public void AfterTheSwitchToStagingSignUpKeepsTheStagingBackendsId()
        {
            WithBackends(2, backends =>
            {
                var (production, staging) = (backends[0], backends[1]);
                var token = StandInAuthenticationService.CreateAccessToken(Account);
                Post(production, token, 4);
                Post(staging, token, 7);
                var app = StartAtIntroduction();
                Config.StagingBaseUrl = staging.BaseUrl;

                for (var tap = 0; tap < 6; tap++)
                    app.Run("tap TA-THIntroductionPageMainText");
                Assert.Contains("[Staging]", app.Run("show"));
                Assert.Contains("Selected configuration is Staging", app.Run("tap Staging"));
                app.Run("tap OK");
                app.Run("tap TA-GoToSignUpPage");
                app.Run("enter TA-SignInAccount " + Account);
                app.Run("tap TA-SignInSubmit");

                Assert.Equal("Staging", Stored(ConfigurationKeys.BackendEnvironment));
                Assert.Equal(7, Stored(ConfigurationKeys.PairingId)?.Right);
            });
        }
    }
}
