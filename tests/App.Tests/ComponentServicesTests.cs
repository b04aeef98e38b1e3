using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Component.ADB2CAuthorization.Model;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Core.Navigation;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using Xunit;

namespace App.Tests
{
    /// <summary>The services the program hands the components: route navigation, popups, configuration.</summary>
    public class ComponentServicesTests
    {
        private static T Resolve<T>() where T : class => BasicLocator.CurrentBasic.Resolve<T>();

        [Fact]
        public async Task RouteNavigationHandsParametersToTheViewModelAndRejectsUnknownRoutes()
        {
            var app = Program.StartAtMainMenu();
            var navigation = Resolve<INavigationService>();
            await Assert.ThrowsAsync<KeyNotFoundException>(() => navigation.NavigateAsync("/no/such/route"));

            var signedUp = false;
            var parameters = new NavigationParameters();
            parameters.Add("SignUpCommand", new AsyncCommand(d => { signedUp = true; return Task.CompletedTask; }));
            await navigation.NavigateAsync(Constants.IntroductionPageViewPath, parameters);
            app.Run("tap TA-GoToSignUpPage");
            Assert.True(signedUp);

            await navigation.GoBackAsync();
            Assert.Contains("== Wellbeing ==", app.Run("show"));
        }

        [Fact]
        public async Task PopupsShowWithTheirViewModelAndCloseOneOrAll()
        {
            var app = Program.StartAtMainMenu();
            var popups = Resolve<IPopupNavigationService>();
            await popups.RemoveAllPopupAsync();

            await popups.ShowPopupAsync("/onboarding/welcome", null);
            await popups.ShowPopupAsync("/wellbeing.normevan/normevanpopup");
            Assert.DoesNotContain("== Wellbeing ==", app.Run("show"));
            await popups.RemovePopupAsync();
            Assert.Contains("WelcomePageShell", app.Run("show"));
            await popups.RemoveAllPopupAsync();
            Assert.Contains("== Wellbeing ==", app.Run("show"));
        }

        [Fact]
        public async Task ConfigurationSurvivesARestartAndTellsOfChanges()
        {
            var dataFolder = Program.NewDataFolder();
            Program.Start(dataFolder);
            var key = new ConfigurationKey<List<string>>("Tests", "Pages", new List<string> { "default" });
            var configuration = Resolve<IConfigurationService>();
            Assert.Equal(new[] { "default" }, await configuration.GetConfiguration(key));

            ConfigurationChangedEventArgs changed = null;
            configuration.ConfigurationChanged += (sender, args) => changed = args;
            await configuration.SetConfiguration(key, new List<string> { "a", "b" });
            Assert.True(changed.TryGetValue(key, out var value) && value.Count == 2);

            Program.Start(dataFolder);
            Assert.Equal(new[] { "a", "b" }, await Resolve<IConfigurationService>().GetConfiguration(key));
        }
    }
}
