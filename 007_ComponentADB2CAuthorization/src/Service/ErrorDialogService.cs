/*
 * Shows a modal error popup and lets the caller await the user's confirmation. CreateDialog fills
 * the injected DialogAndPopUpPageViewModel with a title, a message and a confirm command, then
 * pushes the popup. It then waits on a TaskCompletionSource that only the confirm command
 * completes. The network variant reports the connection state at confirm time, while the generic
 * variant always reports true.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.ADB2CAuthorization.Model;
using Component.ADB2CAuthorization.ViewModel;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.ADB2CAuthorization.Service
{
    public class ErrorDialogService : IErrorDialogService
    {
        private readonly ILocalizationService _localizationService;
        private readonly ILogger<ErrorDialogService> _logger;
        private readonly INetworkService _networkService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly DialogAndPopUpPageViewModel dialogAndPopUpPageViewModel;

        public ICommand ConfirmCommand { get; private set; }

        public ErrorDialogService(IPopupNavigationService popupNavigationService, ILocalizationService localizationService, ILogger<ErrorDialogService> logger, INetworkService networkService, DialogAndPopUpPageViewModel dialogAndPopUpPageViewModel)
        {
            _popupNavigationService = popupNavigationService;
            _localizationService = localizationService;
            _logger = logger;
            _networkService = networkService;
            this.dialogAndPopUpPageViewModel = dialogAndPopUpPageViewModel;
        }

        /// <inheritdoc />
        public Task<bool> ShowNetworkErrorDialog()
        {
            _logger.LogInformation("Showing network error dialog, internet may not be connected");
            var dialogMessage = _localizationService.GetLocalizedString("VibeIntroductionPage_NoInternet_Message1");
            var title = _localizationService.GetLocalizedString("VibeIntroductionPage_NoInternet_Message2");
            return CreateDialog(title, dialogMessage, true);
        }

        /// <inheritdoc />
        public Task<bool> ShowErrorDialog()
        {
            _logger.LogInformation("Showing error dialog...");
            var dialogMessage = _localizationService.GetLocalizedString("HttpErrorMessages_HttpRequestError_Message");
            var title = _localizationService.GetLocalizedString("HttpErrorMessages_HttpRequestError_Title");
            return CreateDialog(title, dialogMessage);
        }

        private async Task<bool> CreateDialog(string title, string message, bool checkInternet = false)
        {
            _logger.LogInformation("Creating error dialog");

            // The task returned by CreateDialog completes only when ConfirmCommand runs; showing
            // the popup alone does not complete it.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // ConfirmCommand is replaced for every dialog, so it always refers to the completion
            // source of the most recently created dialog.
            ConfirmCommand = new AsyncCommand(async (d) =>
            {
                _logger.LogInformation("ConfirmCommand execution started");

                await _popupNavigationService.RemovePopupAsync(true);

                // When checkInternet is true, the result is IsConnected read after the popup has
                // been removed, for example false when the device is still offline. Otherwise the
                // result is true.
                taskCompletionSource.SetResult(checkInternet ? _networkService.IsConnected : true);

                _logger.LogInformation("ConfirmCommand execution ended");

            }, null);

            this.dialogAndPopUpPageViewModel.Title = title;
            this.dialogAndPopUpPageViewModel.Message = message;
            this.dialogAndPopUpPageViewModel.ConfirmCommand = ConfirmCommand;

            // ShowPopupAsync is awaited before the completion source, so the method returns only
            // after the popup has been shown and then confirmed.
            await _popupNavigationService.ShowPopupAsync(Constants.DialogAndPopupViewPath, this.dialogAndPopUpPageViewModel, true);

            return await taskCompletionSource.Task;
        }
    }
}
