/*
 * Backs an info popup for a tile type, whose close command removes every open popup rather than
 * only the topmost one.
 */
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class InfoPopupViewModel : ViewModelBase
    {
        private readonly IPopupNavigationService _popUpNavigationService;

        private TileType _tileType;

        /// <summary>
        /// Set by the caller after construction; this class only stores it and passes it through
        /// SetValue.
        /// </summary>
        public TileType TileType
        {
            get => _tileType;
            set => SetValue(ref _tileType, value);
        }

        public ICommand CloseActivityInfoPopupCommand { get; private set; }
        

        public InfoPopupViewModel(IUiThreadService uiThreadService,
            IPopupNavigationService popUpNavigationService)
            : base(uiThreadService)
        {
            _popUpNavigationService = popUpNavigationService;
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            CloseActivityInfoPopupCommand = new AsyncCommand(param => _popUpNavigationService.RemoveAllPopupAsync(true));
        }
    }
}
