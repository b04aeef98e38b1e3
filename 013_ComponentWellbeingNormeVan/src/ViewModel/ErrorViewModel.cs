/*
 * Holds the error banner state a dashboard shows (whether to show it and which error type) and
 * opens the detail popup on tap. Dashboards call Update with both values. ErrorPopupCommand copies
 * the current ErrorType into this instance's own ErrorPopupViewModel, which loads the matching
 * text, and then shows that popup at the wellbeing popup route.
 */
using Component.Command;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using System.Windows.Input;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class ErrorViewModel : ViewModelBase
    {
        private readonly ErrorPopupViewModel _errorPopupViewModel;
        private readonly IPopupNavigationService _popupNavigationService;

        private ErrorPopupType _errorType;
        private bool _showError;

        public ICommand ErrorPopupCommand { get; private set; }

        public bool ShowError
        {
            get => _showError;
            set => SetValue(ref _showError, value);
        }

        public ErrorPopupType ErrorType
        {
            get => _errorType;
            set => SetValue(ref _errorType, value);
        }

        public ErrorViewModel(IUiThreadService uiThreadService, IPopupNavigationService popupNavigationService, ErrorPopupViewModel errorPopupViewModel)
            : base(uiThreadService)
        {
            _popupNavigationService = popupNavigationService;
            _errorPopupViewModel = errorPopupViewModel;

            InitializeCommands();
        }

        public void Update(bool showError, ErrorPopupType errorPopupType)
        {
            ShowError = showError;
            ErrorType = errorPopupType;
        }

        private void InitializeCommands()
        {
            ErrorPopupCommand = new AsyncCommand(param =>
            {
                // The type is assigned before ShowPopupAsync, so the popup's text is already
                // updated when it appears.
                _errorPopupViewModel.ErrorPopupType = ErrorType;
                return _popupNavigationService.ShowPopupAsync("/wellbeing.normevan/normevanpopup", _errorPopupViewModel, true);
            });
        }
    }
}
