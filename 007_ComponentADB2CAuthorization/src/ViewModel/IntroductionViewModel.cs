/*
 * Drives the introduction page. It wraps a sign-up command supplied through navigation parameters
 * with an internet check and a busy flag. It also exposes a hidden command that opens a backend
 * environment picker on every sixth tap. Both commands are created in OnNavigatedTo rather than in
 * the constructor, so they stay null until the page has been navigated to. The picker reads the
 * brand's backend list, shows the environment names in an alert sheet and makes the chosen
 * configuration active through IActiveBackendConfigurationService.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;
using IAlertService = Component.ADB2CAuthorization.Service.IAlertService;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Contracts.Models;
using Microsoft.Extensions.Logging;
using ICommand = System.Windows.Input.ICommand;

namespace Component.ADB2CAuthorization.ViewModel
{
    public class IntroductionViewModel : BaseViewModel, INavigatedAware
    {
        protected readonly ILogger<IntroductionViewModel> _logger;
        protected readonly IActiveBackendConfigurationService _activeBackendConfigurationService;
        protected readonly IBackendConfigurationService _backendConfigurationService;
        protected readonly IAlertService _alertService;
        protected readonly ILocalizationService _localizationService;
        private readonly INetworkService _networkService;
        private readonly INavigationService _navigationService;

        private bool isBusy = false;

        public ICommand SignUpCommand
        {
            get => signUpCommand;
            private set => SetValue(ref signUpCommand, value);
        }

        public ICommand ChangeConfigCommand
        {
            get => changeConfigCommand;
            private set => SetValue(ref changeConfigCommand, value);
        }

        public bool IsBusy
        {
            get => isBusy;
            set => SetValue(ref isBusy, value);
        }

        /// <summary>
        /// Tap counter for ChangeConfigCommand. It starts at 1, and taps 1 to 5 raise it to 6. The
        /// sixth tap finds it at 6, resets it to 1 and opens the picker.
        /// </summary>
        private int _count = 1;

        private ICommand signUpCommand;
        private ICommand changeConfigCommand;

        public IntroductionViewModel(ILogger<IntroductionViewModel> logger,
            IActiveBackendConfigurationService activeBackendConfigurationService,
            IBackendConfigurationService backendConfigurationService, IAlertService alertService,
            ILocalizationService localizationService, INetworkService networkService, INavigationService navigationService)

        {
            _logger = logger;
            _activeBackendConfigurationService = activeBackendConfigurationService;
            _backendConfigurationService = backendConfigurationService;
            _alertService = alertService;
            _localizationService = localizationService;
            _networkService = networkService;
            _navigationService = navigationService;
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            _logger.LogInformation("Component.ADB2C.IntroductionViewModel, OnNavigatedTo-Start");

            // Without a SignUpCommand parameter of type IAsyncCommand, SignUpCommand keeps its
            // previous value, which is null on the first navigation.
            if (parameters.TryGetValue("SignUpCommand", out IAsyncCommand command))
            {
                SignUpCommand = new AsyncCommand(async (d) =>
                {
                    _logger.LogInformation("Component.ADB2C.IntroductionViewModel, Excecuting SignUpCommand command");

                    // Offline taps navigate to the no-internet page and never run the supplied
                    // command or change IsBusy.
                    if (!_networkService.IsConnected)
                    {
                        _logger.LogInformation("Internet not connected hence showing no internet screen");
                        await _navigationService.NavigateAsync(Constants.NoInternetPageViewPath, null);
                        return;
                    }

                    IsBusy = true;

                    // The finally block clears IsBusy even when the supplied command throws. The
                    // exception still propagates and the completion log line is skipped.
                    try
                    {
                        await command.ExecuteAsync(d);
                    }
                    finally
                    {
                        IsBusy = false;
                    }

                    _logger.LogInformation("Component.ADB2C.IntroductionViewModel, SignUpCommand command executed");


                }, null);
            }


            // The command is recreated on every navigation, but _count is a field, so taps counted
            // before a renavigation still count toward the sixth.
            ChangeConfigCommand = new AsyncCommand(async (d) =>
            {
                await OnChangeConfigCommand();
            }, null);

            _logger.LogInformation("Component.ADB2C.IntroductionViewModel, OnNaigatedTo-End");
        }

        private async Task OnChangeConfigCommand()
        {
            if (_count < 6)
            {
                _count++;
                return;
            }

            _count = 1;

            var configs = await _backendConfigurationService.GetConfigs();

            // A null or empty list ends the sequence silently, after the counter has already been
            // reset.
            if (configs?.Any() == true)
            {
                _logger.LogInformation("Component.ADB2C.IntroductionViewModel, displaying backend config change dialog");

                var backedConfigNames = configs.Select(x => x.Environment.ToString());
                var sheetTitle = _localizationService.GetLocalizedString("TelecareCodeSetup_BackendType");
                var okText = _localizationService.GetLocalizedString("Ok");
                var selectedEnv = await _alertService.DisplayAlertSheet(sheetTitle, backedConfigNames.ToArray());
                // Matches the text returned by the sheet against the Environment names. Text that
                // is not in the list, such as a cancelled choice, gives null and leaves everything
                // unchanged. With duplicate environment names, the first matching configuration
                // wins.
                var config = configs.FirstOrDefault(x => x.Environment.ToString() == selectedEnv);

                if (config != null)
                {
                    _logger.LogInformation(
                        $"Component.ADB2C.IntroductionViewModel, backend configuration changed to {config.Environment}");

                    // Saving and the confirmation alert run concurrently, so the alert can appear
                    // before the save has finished.
                    await Task.WhenAll(
                        _activeBackendConfigurationService.SetBackendConfigurationActive(config),
                        _alertService.DisplayAlert(string.Empty, string.Format("Selected configuration is {0}",
                            config.Environment), okText)
                    );
                }
            }
        }
    }
}
