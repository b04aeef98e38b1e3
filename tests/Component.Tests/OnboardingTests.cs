using System;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts.Models;
using Component.Core.Repositories;
using Component.Onboarding;
using Component.Onboarding.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xunit;

namespace Component.Tests
{
    public class OnboardingTests
    {
        private readonly MemoryConfigurationService _configuration = new MemoryConfigurationService();
        private readonly RecordingPopups _popups = new RecordingPopups();
        private readonly SimpleViewRepository _views = new SimpleViewRepository();

        private OnboardingService CreateService()
        {
            _views.Register<PopupPage>("/onboarding/welcome");
            _views.Register<PopupPage>("/onboarding/feature");
            foreach (var path in new[] { "/welcome", "/a", "/b", "/c" }) _views.Register<ContentView>(path);
            var service = new OnboardingService(_popups, _configuration, _views, new ColorRepository(), new KeyLocalization());
            service.RegisterWelcomePage("/welcome");
            service.RegisterOnboardingPages("Wellbeing", "/a", "/b");
            return service;
        }

        private FeaturePageShellViewModel FeatureShell =>
            (FeaturePageShellViewModel)_views.Retrieve<PopupPage>("/onboarding/feature").Result.BindingContext;

        [Fact]
        public async Task FirstStartShowsWelcome_NextStartShowsOnlyNewPages()
        {
            await CreateService().Show();
            Assert.Equal(new[] { "show /onboarding/welcome" }, _popups.Calls);
            Assert.Equal(new[] { "/a", "/b" }, FeatureShell.StackOfPagesToShow);

            _popups.Calls.Clear();
            var nextStart = CreateService();
            await nextStart.Show();
            Assert.Empty(_popups.Calls);

            await nextStart.RegisterOnboardingPages("RemoteControl", "/c");
            await nextStart.Show();
            Assert.Equal(new[] { "show /onboarding/feature" }, _popups.Calls);
            Assert.Equal(new[] { "/c" }, FeatureShell.StackOfPagesToShow);
        }

        [Theory]
        [InlineData(OnboardingScope.AllFeaturePages, "show /onboarding/feature")]
        [InlineData(OnboardingScope.WelcomePageAndFeaturePages, "show /onboarding/welcome")]
        public async Task ScopesShowWhatTheyName_EvenAfterEverythingWasShown(OnboardingScope scope, string expected)
        {
            var service = CreateService();
            await service.Show();
            _popups.Calls.Clear();

            await service.Show(scope);
            Assert.Equal(new[] { expected }, _popups.Calls);
            Assert.Equal(new[] { "/a", "/b" }, FeatureShell.StackOfPagesToShow);
        }

        [Fact]
        public async Task RegisteringTwiceThrows()
        {
            var service = CreateService();
            await Assert.ThrowsAsync<ArgumentException>(() => service.RegisterWelcomePage("/other"));
            await Assert.ThrowsAsync<ArgumentException>(() => service.RegisterOnboardingPages("Wellbeing", "/x"));
            await Assert.ThrowsAsync<ArgumentException>(() => service.RegisterOnboardingPages("Other", "/x", "/b"));
            // Nothing of a refused registration is kept.
            await service.RegisterOnboardingPages("Other", "/x");
        }

        [Fact]
        public async Task FeatureShell_PreviousNextAndClose()
        {
            var service = CreateService();
            await service.RegisterOnboardingPages("RemoteControl", "/c");
            await service.Show(OnboardingScope.AllFeaturePages);
            var shell = FeatureShell;

            Assert.False(shell.IsLeftButtonVisible);
            Assert.Equal("Onboarding_Next", shell.RightButtonLabel);
            shell.RightButtonCommand.Execute(null);
            shell.RightButtonCommand.Execute(null);
            Assert.Equal(2, shell.CurrentContentView);
            Assert.Equal("Onboarding_Close", shell.RightButtonLabel);
            Assert.False(shell.IsCloseButtonVisible);
            shell.LeftButtonCommand.Execute(null);
            Assert.Equal(1, shell.CurrentContentView);
            Assert.DoesNotContain("removeAll", _popups.Calls);

            shell.CurrentContentView = 2;
            shell.RightButtonCommand.Execute(null);
            Assert.Contains("removeAll", _popups.Calls);
        }
    }
}
