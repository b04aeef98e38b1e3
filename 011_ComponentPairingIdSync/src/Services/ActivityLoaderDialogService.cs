/*
 * Shows the activity loader popup and removes it again through the popup navigation service,
 * logging each step.
 */
using System.Threading.Tasks;
using Component.Contracts;
using Microsoft.Extensions.Logging;

namespace Component.PairingIdSync.Services
{
    public class ActivityLoaderDialogService : IActivityLoaderDialogService
    {
        private readonly IPopupNavigationService _popupNavigationService;

        private readonly ILogger<ActivityLoaderDialogService> _logger;

        public ActivityLoaderDialogService(IPopupNavigationService popupNavigationService,
            ILogger<ActivityLoaderDialogService> logger)
        {
            _popupNavigationService = popupNavigationService;

            _logger = logger;
        }

        public async Task ShowLoader()
        {
            _logger.LogInformation("Showing loader");

            // The loader view is opened with no view model.
            await _popupNavigationService.ShowPopupAsync(Config.ActivityLoaderViewPath, null, true);
        }

        public async Task DismissLoader()
        {
            _logger.LogInformation("Dismissing loader");

            // No view path is passed, so what gets removed is decided by the navigation service,
            // not by this class.
            await _popupNavigationService.RemovePopupAsync(true);
        }
    }
}
