using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.BusinessLayer.Locator;
using Host;
using Xunit;

namespace App.Tests
{
    public class OnboardingTests
    {
        [Fact]
        public void FirstStartWalksWelcomeAndFeaturePagesThenRemembersThem()
        {
            var dataFolder = Program.NewDataFolder();
            var app = Program.Start(dataFolder);
            Assert.Contains("== WelcomePageShell ==", app.Run("show"));

            var feature = app.Run("tap TA-OnboardingDiscover");
            Assert.Contains("Remote control", feature);
            Assert.Contains("Wellbeing", app.Run("tap Next"));
            Assert.Contains("Remote control", app.Run("tap Previous"));
            app.Run("tap Next");
            var after = app.Run("tap Close");
            Assert.DoesNotContain("FeaturePageShell", after);
            Assert.Contains("#TA-GoToSignUpPage", after);

            var again = Program.Start(dataFolder).Run("show");
            Assert.DoesNotContain("WelcomePageShell", again);
            Assert.DoesNotContain("FeaturePageShell", again);
        }

        [Fact]
        public void SkipClosesTheWelcomeAndOtherScopesShowWhatTheyName()
        {
            var app = Program.Start();
            Assert.DoesNotContain("WelcomePageShell", app.Run("tap TA-OnboardingSkip"));

            var onboarding = BasicLocator.CurrentBasic.Resolve<IOnboardingService>();
            onboarding.Show(OnboardingScope.NotYetShownPages);
            Assert.DoesNotContain("PageShell", app.Run("show"));

            onboarding.Show(OnboardingScope.AllFeaturePages);
            Assert.Contains("== FeaturePageShell ==", app.Run("show"));
            app.Run("tap TA-OnboardingClose");

            onboarding.Show(OnboardingScope.WelcomePageAndFeaturePages);
            Assert.Contains("== WelcomePageShell ==", app.Run("show"));
        }
    }
}
