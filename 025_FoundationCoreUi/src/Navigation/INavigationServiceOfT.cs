using System;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Utilities.OptionalPattern;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Navigates between view models; the page for each comes from the registered mappings.
    /// </summary>
    public interface INavigationService<TViewModel>
    {
        event EventHandler<TViewModel> OnCurrentViewModelChanged;

        void SetInitialViewModel(TViewModel viewModel);

        void Navigate<TViewModelToNavigateTo>() where TViewModelToNavigateTo : class, TViewModel;

        void Navigate(TViewModel viewModel);

        void Navigate(TViewModel viewModel, BaseNavigationArgs navigationArg);

        void NavigateModal(TViewModel viewModel);

        void NavigateModal(TViewModel viewModel, BaseNavigationArgs navigateArg);

        Task BackAsync();

        Task BackAsync(BaseNavigationArgs args);

        Task BackModal();

        Task BackModal(BaseNavigationArgs args);

        Maybe<TViewModel> GetCurrentViewModelMaybe();

        Maybe<NavigationMode> GetNavigationModeUsedToNavigateToCurrentViewModel();

        void AddToNavigationStack(TViewModel viewModel);

        void AddToNavigationStack(NavigationItem<TViewModel> navigationItem);
    }
}
