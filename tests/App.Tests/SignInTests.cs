using System;
using Xunit;

namespace App.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignUpSignsInThroughTheSignInServiceAndLeavesTheIntroduction()
        {
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");

            Assert.Contains("[entry #TA-SignInAccount]", app.Run("tap TA-GoToSignUpPage"));
            app.Run("enter TA-SignInAccount alice@example.org");
            var after = app.Run("tap TA-SignInSubmit");

            Assert.DoesNotContain("TA-GoToSignUpPage", after);
            Assert.DoesNotContain("TA-SignInAccount", after);
        }

        [Fact]
        public void ASecondStartSignsInSilently()
        {
            var dataFolder = Program.NewDataFolder();
            var app = Program.Start(dataFolder);
            app.Run("tap TA-OnboardingSkip");
            app.Run("tap TA-GoToSignUpPage");
            app.Run("enter TA-SignInAccount bob@example.org");
            app.Run("tap TA-SignInSubmit");

            var again = Program.Start(dataFolder).Run("show");
            Assert.DoesNotContain("TA-GoToSignUpPage", again);
            Assert.DoesNotContain("TA-SignInAccount", again);
        }

        [Fact]
        public void NorriVioContinuesAsGuest()
        {
            Environment.SetEnvironmentVariable("HEARINGAPP_BRAND", "NorriVio");
            try
            {
                var app = Program.Start();
                var intro = app.Run("tap TA-OnboardingSkip");
                Assert.Contains("#TA-ContinueAsAGuest", intro);

                var after = app.Run("tap TA-ContinueAsAGuest");
                Assert.DoesNotContain("TA-ContinueAsAGuest", after);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HEARINGAPP_BRAND", null);
            }
        }

        [Fact]
        public void OfflineSignUpOpensNoInternetUntilTheNetworkIsBack()
        {
            var app = Program.Start();
            app.Run("tap TA-OnboardingSkip");
            Program.Network(false);
            try
            {
                Assert.Contains("#TA-TryAgain", app.Run("tap TA-GoToSignUpPage"));
                Assert.Contains("#TA-DialogOk", app.Run("tap TA-TryAgain"));
                app.Run("tap TA-DialogOk");

                Program.Network(true);
                var back = app.Run("tap TA-TryAgain");
                Assert.DoesNotContain("TA-TryAgain", back);
                Assert.Contains("#TA-GoToSignUpPage", back);
            }
            finally
            {
                Program.Network(true);
            }
        }
    }
}
