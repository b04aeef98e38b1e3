using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Backend;
using Component.Contracts;
using Component.PairingIdSync;
using Component.PairingIdSync.Model;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using SimulatedHearingAids;
using Stubs.SignIn;
using Xunit;

namespace App.Tests
{
    /// <summary>The phone's switches, every control and the staging address, as a user types them into the host.</summary>
    public class HostCommandTests
    {
        private static string Until(HostSession app, string pattern)
        {
            var screen = app.Run("show").Replace("\r", string.Empty);
            for (var i = 0; i < 100 && !Regex.IsMatch(screen, pattern); i++)
                screen = app.Run("show").Replace("\r", string.Empty);
            Assert.Matches(pattern, screen);
            return screen;
        }

        [Fact]
        public void NetworkCommandsTakeThePhoneOfflineAndBack()
        {
            var app = Program.StartAtDebugList();
            app.Run("tap Network State");
            try
            {
                app.Run("network off");
                Assert.Contains("Is internet connected: False", app.Run("tap Internet connected?"));
                app.Run("network on");
                Assert.Contains("Is internet connected: True", app.Run("tap Internet connected?"));
            }
            finally
            {
                app.Run("network on");
            }
        }

        [Fact]
        public void AidAndBluetoothCommandsDropTheLinksAndBringTheBannerBack()
        {
            SimulatedBleRadio.Reset();
            try
            {
                var app = Program.StartAtDebugList();
                app.Run("tap Activity Detection Test");
                app.Run("tap FindHearingAidsButton");
                app.Run("tap HA Left / HA Right");
                Until(app, "Connected\nSide:\nLeft(.|\n)*Connected\nSide:\nRight");

                app.Run("aid left off");
                Until(app, "Disconnected\nSide:\nLeft(.|\n)*Connected\nSide:\nRight");
                app.Run("bluetooth off");
                Until(app, "Disconnected\nSide:\nRight");
                Assert.Contains("No connection to your hearing aids", app.Run("tap WellbeingMenuItem"));
                Assert.Contains("Social activity not available #TA-ErrorPopupHeader", app.Run("tap More information"));
            }
            finally
            {
                SimulatedBleRadio.Reset();
            }
        }

        [Fact]
        public void ControlsWithoutIdOrUniqueTextAreReachedByTheNumberShowPrints()
        {
            var app = Program.StartAtMainMenu();
            app.Run("tap Moderate");
            var fastInfo = Regex.Match(app.Run("show"), @"More information (@\d+)").Groups[1].Value;
            Assert.Contains("Fast movement #TA-MovementPopupHeader", app.Run("tap " + fastInfo));
            app.Run("back");

            var toggle = Regex.Match(app.Run("tap Edit target"), @"\[switch\] on (@\d+)").Groups[1].Value;
            Assert.Contains("[switch] off " + toggle, app.Run("tap " + toggle));
            Assert.Contains("You have not set a daily target yet.", app.Run("tap Save"));
        }

        [Fact]
        public void StagingSettingPointsTheStagingSwitchAtItsOwnBackend()
        {
            const string account = "erin@example.org";
            var token = StandInAuthenticationService.CreateAccessToken(account);
            var previous = (Config.ProductionBaseUrl, Config.StagingBaseUrl, Environment.GetEnvironmentVariable("HEARINGAPP_BACKEND_URL"));
            var (production, staging) = (new BackendServer(), new BackendServer());
            try
            {
                foreach (var (server, id) in new[] { (production, 4), (staging, 7) })
                {
                    Task.Run(() => server.StartAsync(0)).GetAwaiter().GetResult();
                    var post = new HttpRequestMessage(HttpMethod.Post, server.BaseUrl + BackendServer.PairingIdPath)
                    {
                        Content = new StringContent($"{{\"left\":{id},\"right\":{id}}}")
                    };
                    post.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    using var http = new HttpClient();
                    Assert.True(Task.Run(() => http.SendAsync(post)).GetAwaiter().GetResult().IsSuccessStatusCode);
                }
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", production.BaseUrl);
                Environment.SetEnvironmentVariable("HEARINGAPP_STAGING_BACKEND_URL", staging.BaseUrl);
                var app = Program.Start();
                app.Run("tap TA-OnboardingSkip");

                for (var tap = 0; tap < 6; tap++)
                    app.Run("tap TA-THIntroductionPageMainText");
                app.Run("tap Staging");
                app.Run("tap OK");
                app.Run("tap TA-GoToSignUpPage");
                app.Run("enter TA-SignInAccount " + account);
                app.Run("tap TA-SignInSubmit");

                var stored = Task.Run(() => BasicLocator.CurrentBasic.Resolve<IConfigurationService>()
                    .GetConfiguration(ConfigurationKeys.PairingId)).GetAwaiter().GetResult();
                Assert.Equal(7, stored?.Right);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_BACKEND_URL", previous.Item3);
                Environment.SetEnvironmentVariable("HEARINGAPP_STAGING_BACKEND_URL", null);
                (Config.ProductionBaseUrl, Config.StagingBaseUrl) = (previous.Item1, previous.Item2);
                Task.Run(() => Task.WhenAll(production.StopAsync(), staging.StopAsync())).GetAwaiter().GetResult();
            }
        }
    }
}
