/*
 * Base class for the menu tiles. It holds the header and tile kind, keeps the navigation service
 * for the subclasses' dashboard commands, and declares Update for pushing WellbeingData into a
 * tile. Initialize fills TileHeader from MenuType through the localization service, so a subclass
 * must set MenuType, as the shown subclasses do in their constructors, before Initialize is
 * called.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel.Menu
{
    public abstract class MenuTileViewModel :
        ViewModelBase
    {
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Protected because the subclasses' NavigateToDashboardCommand implementations navigate
        /// through it.
        /// </summary>
        protected readonly INavigationService NavigationService;
        private MenuTileType _menuType;
        private string _tileHeader;

        public abstract IAsyncCommand NavigateToDashboardCommand { get; }

        public abstract void Update(WellbeingData wellbeingData);

        public string TileHeader
        {
            get => _tileHeader;
            set => SetValue(ref _tileHeader, value);
        }

        public MenuTileType MenuType
        {
            get => _menuType;
            set => SetValue(ref _menuType, value);
        }

        protected MenuTileViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, INavigationService navigationService)
            : base(uiThreadService)
        {
            _localizationService = localizationService;
            NavigationService = navigationService;
        }

        protected void InitializeValues()
        {
            // Each of the four menu types maps to one localized title key.
            switch (MenuType)
            {
                case MenuTileType.HearingActivity:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Hearing_Title");
                    break;
                case MenuTileType.SocialActivity:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_Title");
                    break;
                case MenuTileType.StepCounter:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_StepCounter_Title");
                    break;
                case MenuTileType.Movement:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Menu_Movement_Title");
                    break;
                default:
                    // Any other MenuType value makes Initialize throw, so a new tile type needs a
                    // case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override Task Initialize()
        {
            // The synchronous work is wrapped in a completed task so subclasses can await
            // base.Initialize() and then add their own async steps, as the social tile does.
            InitializeValues();

            return Task.CompletedTask;
        }
    }
}
