using System.Threading.Tasks;
using Component.Command;
using Component.Contracts.Models;
using Component.Core.Navigation;
using Xunit;

namespace Component.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public async Task AsyncCommand_DoesNotRunAgainWhileRunning_NorWhenCanExecuteIsFalse()
        {
            var gate = new TaskCompletionSource<bool>();
            var runs = 0;
            var command = new AsyncCommand(async p => { runs++; await gate.Task; });

            var first = command.ExecuteAsync(null);
            Assert.False(command.CanExecute(null));
            await command.ExecuteAsync(null);
            gate.SetResult(true);
            await first;
            Assert.True(command.CanExecute(null));
            Assert.Equal(1, runs);

            var refused = new AsyncCommand(p => { runs++; return Task.CompletedTask; }, p => (int)p > 0);
            await refused.ExecuteAsync(0);
            refused.Execute(1);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void Command_RunsActionWithParameter_OnlyWhenAllowed()
        {
            object got = null;
            new Command.Command(p => got = p).Execute("period");
            Assert.Equal("period", got);
            new Command.Command(p => got = p, p => false).Execute("other");
            Assert.Equal("period", got);
        }

        [Fact]
        public void NavigationParameters_FirstValueStays_AndTypeMustMatch()
        {
            var parameters = new NavigationParameters();
            Assert.True(parameters.Add("SignUpCommand", "first"));
            Assert.False(parameters.Add("SignUpCommand", "second"));
            Assert.Equal("first", parameters.GetValue<string>("SignUpCommand"));
            Assert.False(parameters.TryGetValue("SignUpCommand", out int _));
            Assert.False(parameters.TryGetValue("Missing", out string _));
            Assert.Equal(0, parameters.GetValue<int>("SignUpCommand"));
        }

        [Fact]
        public void ConfigurationChange_MatchesOnlyItsOwnKey()
        {
            var target = new ConfigurationKey<int>("WellbeingData", "StepCounterTargetSettings", 5000);
            var sameSetting = new ConfigurationKey<int>("WellbeingData", "StepCounterTargetSettings");
            var other = new ConfigurationKey<int>("WellbeingData", "Other");
            var args = new ConfigurationChangedEventArgs(target.Id, 7000);

            Assert.True(args.TryGetValue(sameSetting, out var value));
            Assert.Equal(7000, value);
            Assert.False(args.TryGetValue(other, out _));
            Assert.False(args.TryGetValue(new ConfigurationKey<string>("WellbeingData", "StepCounterTargetSettings"), out _));
        }
    }
}
