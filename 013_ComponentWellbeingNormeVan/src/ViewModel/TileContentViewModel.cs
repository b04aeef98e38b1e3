/*
 * Base class for the content inside a dashboard tile. Subclasses set TileType in their constructor
 * and implement Update. Initialize then picks the localized header for that type and builds the
 * info icon command; a type not listed in InitializeValues makes it throw. The info command uses
 * one injected InfoPopupViewModel and writes the tile's type into it each time before opening the
 * popup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Commands;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public abstract class TileContentViewModel :
        ViewModelBase
    {
        private readonly InfoPopupViewModel _infoPopupViewModel;
        private readonly ILocalizationService _localizationService;
        private readonly IPopupNavigationService _popupNavigationService;

        private TileType _tileType;

        private string _tileHeader;

        protected Activity ActivityType;

        /// <summary>
        /// Null until Initialize runs InitializeCommands.
        /// </summary>
        public IAsyncCommand ActivityTileInfoIconCommand { get; private set; }

        public string TileHeader
        {
            get => _tileHeader;
            set => SetValue(ref _tileHeader, value);
        }

        public TileType TileType
        {
            get => _tileType;
            set => SetValue(ref _tileType, value);
        }

        protected TileContentViewModel(IUiThreadService uiThreadService, ILocalizationService localizationService, IPopupNavigationService popupNavigationService, InfoPopupViewModel infoPopupViewModel)
            : base(uiThreadService)
        {
            _localizationService = localizationService;
            _popupNavigationService = popupNavigationService;
            _infoPopupViewModel = infoPopupViewModel;
        }

        public abstract void Update(WellbeingData wellbeingData);

        protected void InitializeValues()
        {
            // Five tile types have a title key here; any other value throws
            // ArgumentOutOfRangeException.
            switch (TileType)
            {
                case TileType.HearingActivity:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Hearing_Title");
                    break;
                case TileType.ModerateMovement:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Movement_Moderate_Title");
                    break;
                case TileType.FastMovement:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Movement_Fast_Title");
                    break;
                case TileType.SocialActivity:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_Social_Title");
                    break;
                case TileType.StepCounter:
                    TileHeader = _localizationService.GetLocalizedString("WellbeingNormeVan_StepCounter_Title");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected void InitializeCommands()
        {
            ActivityTileInfoIconCommand = new AsyncCommand(async param =>
            {
                // TileType is read when the command runs, not when it is built, so the popup gets
                // the tile's current type.
                _infoPopupViewModel.TileType = TileType;
                await _popupNavigationService.ShowPopupAsync("/wellbeing.normevan/popup", _infoPopupViewModel, true);
            });
        }

        public override Task Initialize()
        {
            // The header is set first, then the command. Neither depends on the other, but both
            // need TileType to be set already.
            InitializeValues();

            InitializeCommands();

            return Task.CompletedTask;
        }
    }
}
