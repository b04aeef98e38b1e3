/*
 * Shows a confirm-only error dialog with a localized title and message and lets the caller await
 * the user's confirmation. Both public methods look up two localization keys and hand them to
 * CreateDialog, which fills the injected view model, opens the dialog view with it and waits on a
 * TaskCompletionSource that only the confirm command completes. One view model instance backs
 * every dialog this service shows, so each call overwrites its text and command.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.PairingIdSync.ViewModel;
using Microsoft.Extensions.Logging;

namespace Component.PairingIdSync.Services
{
    public class ErrorDialogService : IErrorDialogService
    {
        private readonly ILocalizationService _localizationService;

        private readonly ILogger<ErrorDialogService> _logger;

        private readonly IPopupNavigationService _popupNavigationService;

        private readonly DialogAndPopUpPageViewModel _dialogAndPopUpPageViewModel;

        /// <summary>
        /// Replaced on every CreateDialog call, so it always holds the command of the most recent
        /// dialog.
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        public ErrorDialogService(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService, ILogger<ErrorDialogService> logger,
            DialogAndPopUpPageViewModel dialogAndPopUpPageViewModel)
        {
            _popupNavigationService = popupNavigationService;
            _localizationService = localizationService;

            _logger = logger;

            _dialogAndPopUpPageViewModel = dialogAndPopUpPageViewModel;
        }


        /// <summary>
        /// Shows "No internet connection" as the title and the hint to check the connection as the
        /// message.
        /// </summary>
        public Task<bool> ShowNetworkErrorDialog()
        {
            _logger.LogInformation("Showing network error dialog, internet may not be connected");

            string message = _localizationService.GetLocalizedString("VibeIntroductionPage_NoInternet_Message1");

            string title = _localizationService.GetLocalizedString("VibeIntroductionPage_NoInternet_Message2");

            return CreateDialog(title, message);
        }

        public Task<bool> ShowErrorDialog()
        {
            _logger.LogInformation("Showing error dialog...");

            string message = _localizationService.GetLocalizedString("HttpErrorMessages_HttpRequestError_Message");

            string title = _localizationService.GetLocalizedString("HttpErrorMessages_HttpRequestError_Title");

            return CreateDialog(title, message);
        }

        private async Task<bool> CreateDialog(string title, string message)
        {
            _logger.LogInformation("Creating error dialog");

            // The returned task finishes only when ConfirmCommand runs, not when the popup is
            // shown, so awaiting a Show method waits for the user.
            TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();

            ConfirmCommand = new AsyncCommand(async (d) =>
            {
                _logger.LogInformation("ConfirmCommand execution started");

                // The popup is removed before the result is set, so code resuming after the await
                // runs with the dialog gone.
                await _popupNavigationService.RemovePopupAsync(true);

                taskCompletionSource.SetResult(true);

                _logger.LogInformation("ConfirmCommand execution ended");
            }, null);

            _dialogAndPopUpPageViewModel.Title = title;
            _dialogAndPopUpPageViewModel.Message = message;
            // The command is assigned before ShowPopupAsync, so all three values are in place when
            // the view opens.
            _dialogAndPopUpPageViewModel.ConfirmCommand = ConfirmCommand;

            await _popupNavigationService.ShowPopupAsync(Config.DialogAndPopupViewPath,
                  _dialogAndPopUpPageViewModel, true
            );

            return await taskCompletionSource.Task;
        }
    }
}
