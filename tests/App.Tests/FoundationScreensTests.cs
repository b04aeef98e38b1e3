using Xunit;

namespace App.Tests
{
    public class FoundationScreensTests
    {
        [Fact]
        public void StartShowsTheDrawerWithTheDebugList()
        {
            var screen = Program.StartAtDebugList().Run("show");

            Assert.Contains("- Network State", screen);
            Assert.Contains("- Available Foundation Components", screen);
            Assert.Contains("- Command Queue Configuration", screen);
        }

        [Fact]
        public void NetworkStateAnswersFromTheConnectivityManager()
        {
            var app = Program.StartAtDebugList();
            Assert.Contains("== Network State ==", app.Run("tap Network State"));

            Assert.Contains("Is internet connected: True", app.Run("tap Internet connected?"));
            Assert.Contains("Current network state: Connected", app.Run("tap Get network state"));
            Assert.DoesNotContain("!", app.Run("tap Register changes"));
            Assert.DoesNotContain("!", app.Run("tap Unregister changes"));
            Assert.Contains("== Debug ==", app.Run("back"));
        }

        [Fact]
        public void AvailableFoundationComponentsListsTheRegisteredParts()
        {
            var screen = Program.StartAtDebugList().Run("tap Available Foundation Components");

            Assert.Contains("FoundationBase", screen);
            Assert.Contains("FoundationCoreUi", screen);
            Assert.Contains("AppCenter", screen);
        }
    }
}
