using System.Threading.Tasks;
using Component.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace HearingApp.Services
{
    /// <summary>Popups by route, on the popup stack.</summary>
    public class PopupNavigationService : IPopupNavigationService
    {
        private readonly IViewRepository _viewRepository;

        public PopupNavigationService(IViewRepository viewRepository)
        {
            _viewRepository = viewRepository;
        }

        public async Task ShowPopupAsync(string viewPath, object viewModel = null, bool animate = true)
        {
            var popup = await _viewRepository.Retrieve<PopupPage>(viewPath);
            if (viewModel != null)
            {
                popup.BindingContext = viewModel;
            }

            await PopupNavigation.Instance.PushAsync(popup, animate);
        }

        public Task RemovePopupAsync(bool animate = true)
        {
            return PopupNavigation.Instance.PopupStack.Count > 0 ? PopupNavigation.Instance.PopAsync(animate) : Task.CompletedTask;
        }

        public Task RemoveAllPopupAsync(bool animate = true)
        {
            return PopupNavigation.Instance.PopupStack.Count > 0 ? PopupNavigation.Instance.PopAllAsync(animate) : Task.CompletedTask;
        }
    }
}
