using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Component.ADB2CAuthorization;
using Component.ADB2CAuthorization.Forms;
using Component.ADB2CAuthorization.Forms.Services;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;
using Component.ADB2CAuthorization.ViewModel;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Contracts.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;
using Stubs.SignIn;
using Xunit;
using ADB2CKeys = Component.ADB2CAuthorization.ConfigurationKeys;
using IAlertService = Component.ADB2CAuthorization.Service.IAlertService;

namespace Component.Tests
{
    /// <summary>
    /// Sign-in through the 008 composition, with the sign-in service, navigation and network replaced.
    /// </summary>
    public class AuthorizationTests : INavigationService, IAuthenticationService, INetworkService, IAlertService, IActiveBrandIdentifierProvider, IUIContextProvider
    {
        private readonly MemoryConfigurationService _configuration = new MemoryConfigurationService();
        private readonly RecordingPopups _popups = new RecordingPopups();
        private readonly List<string> _navigation = new List<string>();
        private INavigationParameters _parameters;
        private readonly IServiceProvider _provider;
        private int _interactiveCalls;
        private bool _silentNeedsUi;
        public bool IsConnected { get; set; } = true;
        public object UIContext => "activity";

        public AuthorizationTests()
        {
            var services = new ServiceCollection();
            services.AddLogging();
            Component.ADB2CAuthorization.Forms.Startup.ConfigureServices(services);
            services.AddSingleton<IConfigurationService>(_configuration);
            services.AddSingleton<IPopupNavigationService>(_popups);
            services.AddSingleton<ILocalizationService, KeyLocalization>();
            services.AddSingleton<INavigationService>(this);
            services.AddSingleton<IAuthenticationService>(this);
            services.AddSingleton<INetworkService>(this);
            services.AddSingleton<IAlertService>(this);
            services.AddSingleton<IActiveBrandIdentifierProvider>(this);
            _provider = services.BuildServiceProvider();
            StartUp.Configure(_provider);
        }

        private IAuthorizationService Authorization => _provider.GetRequiredService<IAuthorizationService>();

        /// <summary>Plays the introduction page: binds its view model to the parameters and taps.</summary>
        private async Task Tap(Func<Component.ADB2CAuthorization.ViewModel.NorriVio.IntroductionViewModel, System.Windows.Input.ICommand> button)
        {
            var viewModel = _provider.GetRequiredService<Component.ADB2CAuthorization.ViewModel.NorriVio.IntroductionViewModel>();
            viewModel.OnNavigatedTo(_parameters);
            await ((IAsyncCommand)button(viewModel)).ExecuteAsync(null);
        }

        [Fact]
        public async Task ASignInOlderThanTheExpiryOpensTheIntroductionAgain()
        {
            var token = Authorization.GetAccessToken(this);
            await Tap(vm => vm.SignUpCommand);
            await token;
            _navigation.Clear();

            _configuration.Values[ADB2CKeys.Adb2CUserSignedInDate.Id] = DateTime.UtcNow.AddDays(-8);
            _ = Authorization.GetAccessToken(this);
            Assert.Equal(new[] { "Component.ADB2CAuthorization/view/Vibe/introduction" }, _navigation);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public async Task SilentNeedingUi_FallsBackToInteractive_OnlyWhenAllowed(bool allowUi, int interactive)
        {
            _silentNeedsUi = true;
            var token = await Authorization.GetAccessTokenSilently(this, allowUi);
            Assert.Equal(interactive, _interactiveCalls);
            Assert.Equal(allowUi ? StandInAuthenticationService.CreateAccessToken("anna") : string.Empty, token);
        }

        [Fact]
        public async Task Offline_SilentGivesEmptyTokenQuietly()
        {
            IsConnected = false;
            Assert.Equal(string.Empty, await Authorization.GetAccessTokenSilently(this));
            Assert.Empty(_popups.Calls);
        }

        public Task NavigateAsync(string path, INavigationParameters parameters = null)
        {
            _navigation.Add(path);
            _parameters = parameters ?? _parameters;
            return Task.CompletedTask;
        }

        public Task GoBackAsync()
        {
            _navigation.Add("back");
            return Task.CompletedTask;
        }

        public Task<AuthenticationResult> GetAuthenticationResult(object uiParent)
        {
            Assert.Equal("activity", uiParent);
            _interactiveCalls++;
            return new StandInAuthenticationService().GetAuthenticationResultSilent(uiParent, "anna");
        }

        public Task<AuthenticationResult> GetAuthenticationResultSilent(object uiParent, string accountID)
        {
            if (_silentNeedsUi) throw new MsalUiRequiredException("user_null", "no account");
            return new StandInAuthenticationService().GetAuthenticationResultSilent(uiParent, accountID);
        }

        public Task<string> DisplayAlertSheet(string title, params string[] options)
        {
            Assert.Equal(new[] { "Production", "Staging" }, options);
            return Task.FromResult("Staging");
        }

        public Task DisplayAlert(string title, string message, string cancel) => Task.CompletedTask;

        public BrandIdentifier GetActiveBrand() => BrandIdentifier.Vibe;
    }
}
