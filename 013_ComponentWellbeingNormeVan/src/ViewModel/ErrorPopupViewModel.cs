/*
 * Backs the error popup. Setting ErrorPopupType looks up that type's translation keys through
 * PopupHelper and fills the header, description and additional description with localized strings.
 * ErrorViewModel sets the type right before showing the popup, so the text matches the error being
 * opened. The close command asks the popup navigation service to remove popups.
 */
using Component.Command;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using System.Windows.Input;
using System.Collections.Generic;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class ErrorPopupViewModel : ViewModelBase
    {
        private readonly ILocalizationService _localizationService;
        private readonly IPopupNavigationService _popUpNavigationService;

        private ErrorPopupType _errorPopupType;

        private string _popupAdditionalDescription;
        private string _popupDescription;
        private string _popupHeaderTitle;

        public string PopupHeaderTitle
        {
            get => _popupHeaderTitle;
            set => SetValue(ref _popupHeaderTitle, value);
        }

        public string PopupDescription
        {
            get => _popupDescription;
            set => SetValue(ref _popupDescription, value);
        }

        public string PopupAdditionalDescription
        {
            get => _popupAdditionalDescription;
            set => SetValue(ref _popupAdditionalDescription, value);
        }

        public ICommand CloseInfoPopupCommand { get; private set; }

        public ErrorPopupType ErrorPopupType
        {
            get => _errorPopupType;
            set
            {
                // The setter ignores SetValue's outcome, so the text is reloaded on every
                // assignment, even when the type is unchanged.
                SetValue(ref _errorPopupType, value);
                UpdatePopupText();
            }
        }

        public ErrorPopupViewModel(IUiThreadService uiThreadService, IPopupNavigationService popUpNavigationService, ILocalizationService localizationService)
            : base(uiThreadService)
        {
            _popUpNavigationService = popUpNavigationService;
            _localizationService = localizationService;

            InitializeCommands();
        }

        private void UpdatePopupText()
        {
            // The dictionary must hold all three keys; indexing a missing one throws
            // KeyNotFoundException.
            IDictionary<NormeVanPopupTranslationKeys, string> translationKeyDictionary = PopupHelper.GetTranslationKeysForPopupType(ErrorPopupType);

            PopupHeaderTitle = _localizationService.GetLocalizedString(translationKeyDictionary[NormeVanPopupTranslationKeys.PopupHeaderTitle]);
            PopupDescription = _localizationService.GetLocalizedString(translationKeyDictionary[NormeVanPopupTranslationKeys.PopupDescription]);
            PopupAdditionalDescription = _localizationService.GetLocalizedString(translationKeyDictionary[NormeVanPopupTranslationKeys.PopupAdditionalDescription]);
        }

        private void InitializeCommands()
        {
            // The command ignores its parameter and returns the navigation task for AsyncCommand
            // to await.
            CloseInfoPopupCommand = new AsyncCommand(param => _popUpNavigationService.RemoveAllPopupAsync(true));
        }
    }
}
