using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Foundation.Core.Ui.Navigation;
using Xamarin.Forms;

namespace HearingApp.Services
{
    /// <summary>
    /// Route navigation of the components, on the same Forms navigation page that Foundation's
    /// navigation service uses (the drawer's current section).
    /// </summary>
    public class RouteNavigationService : INavigationService
    {
        private readonly IViewRepository _viewRepository;
        private readonly FormsNavigationWrapper _formsNavigation;

        public RouteNavigationService(IViewRepository viewRepository, FormsNavigationWrapper formsNavigation)
        {
            _viewRepository = viewRepository;
            _formsNavigation = formsNavigation;
        }

        private INavigation Navigation =>
            _formsNavigation.GetCurrentNavigationPage()?.Navigation ?? Application.Current.MainPage.Navigation;

        public async Task NavigateAsync(string path, INavigationParameters parameters = null)
        {
            var page = await _viewRepository.Retrieve<Page>(path);
            await Navigation.PushAsync(page);
            (page as INavigatedAware ?? page.BindingContext as INavigatedAware)?.OnNavigatedTo(parameters);
        }

        public Task GoBackAsync()
        {
            var navigation = Navigation;
            return navigation.ModalStack.Count > 0 ? navigation.PopModalAsync() : navigation.PopAsync();
        }
    }
}
