/*
 * Backs the no-internet page with a retry command. When the device is still offline it shows the
 * network error dialog; otherwise it navigates back to the previous page.
 */
using System.Windows.Input;
using Component.ADB2CAuthorization.Service;
using Component.Command;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.ADB2CAuthorization.ViewModel
{
    public class NoInternetViewModel
    {
        private readonly INetworkService _networkService;
        private readonly INavigationService _navigationService;
        private readonly IErrorDialogService _errorDialogService;
        private readonly ILogger<NoInternetViewModel> _logger;

        public NoInternetViewModel(INetworkService networkService, INavigationService navigationService, IErrorDialogService errorDialogService, ILogger<NoInternetViewModel> logger)
        {
            _networkService = networkService;
            _navigationService = navigationService;
            _errorDialogService = errorDialogService;
            _logger = logger;
        }

        public ICommand RetryCommand
        {
            get
            {
                // The getter builds a new AsyncCommand on every read, so two reads return distinct
                // command instances.
                return new AsyncCommand((d) =>
                 {
                     _logger.LogInformation("Executing NoInternet Retry commmand");
                     if (!_networkService.IsConnected)
                     {
                         _logger.LogInformation("On Executing NoInternet Retry commmand-Internet still not connected, hence showing network dialog");
                         // The dialog task is returned as is. Its bool result is not examined
                         // here, and no navigation follows even if the connection has come back in
                         // the meantime.
                         return _errorDialogService.ShowNetworkErrorDialog();
                     }

                     return _navigationService.GoBackAsync();

                 }, null);
            }
        }
    }
}
