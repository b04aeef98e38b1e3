/*
 * Brand variant of the introduction view model that adds a continue-as-guest command taken from
 * navigation parameters. OnNavigatedTo runs the base setup first, so sign-up and the hidden
 * backend picker behave as in the base class. It then assigns ContinueAsGuestCommand when a
 * matching parameter is present.
 */
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.Service;
using IAlertService = Component.ADB2CAuthorization.Service.IAlertService;
using Microsoft.Extensions.Logging;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Contracts.Models;

namespace Component.ADB2CAuthorization.ViewModel.NorriVio
{
    public class IntroductionViewModel : Component.ADB2CAuthorization.ViewModel.IntroductionViewModel
    {
        private ICommand continueAsGuestCommand;
        public ICommand ContinueAsGuestCommand
        {
            get => continueAsGuestCommand;
            set => SetValue(ref continueAsGuestCommand, value);
        }

        /// <summary>
        /// This constructor takes INavigationService before INetworkService and passes the two to
        /// the base constructor in the base's opposite order.
        /// </summary>
        public IntroductionViewModel(
            ILogger<IntroductionViewModel> logger,
            IActiveBackendConfigurationService activeBackendconfigurationService,
            IBackendConfigurationService backendConfigurationService, IAlertService alertService,
            ILocalizationService localizationService, INavigationService navigationService, INetworkService networkService)
            : base(logger, activeBackendconfigurationService, backendConfigurationService, alertService, localizationService, networkService, navigationService)
        {
            _logger.LogInformation("NorriVio IntroductionViewModel Constructor- Started");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            _logger.LogInformation("NorriVio OnNavigatedTo");
            base.OnNavigatedTo(parameters);


            if (parameters.TryGetValue("ContinueAsGuestCommand", out IAsyncCommand command))
            {
                // The supplied command is exposed unchanged, without the internet check and busy
                // flag that wrap SignUpCommand. Without the parameter, the previous value stays.
                ContinueAsGuestCommand = command;

            }

        }
    }
}
