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
        public async Task PagesRegisteredSinceTheLastStartAreShownAlone()
        {
            await CreateService().Show();
            _popups.Calls.Clear();

            var nextStart = CreateService();
            await nextStart.RegisterOnboardingPages("RemoteControl", "/c");
            await nextStart.Show();
            Assert.Equal(new[] { "show /onboarding/feature" }, _popups.Calls);
            Assert.Equal(new[] { "/c" }, FeatureShell.StackOfPagesToShow);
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
    }
}
