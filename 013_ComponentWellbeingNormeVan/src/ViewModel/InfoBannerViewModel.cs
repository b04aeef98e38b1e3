/*
 * Decides whether a per-category info banner is shown and lets the user dismiss it for good.
 * Initialize stores the category, builds the close command, picks the matching boolean
 * configuration key and reads the flag into ShouldShowInfoBanner. Closing writes false to that
 * same key and hides the banner. Initialize therefore has to run before the close command exists
 * or has a key to write to.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Component.Command;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class InfoBannerViewModel : ViewModelBase
    {
        private ICommand _closeInfoBannerCommand;
        private bool _shouldShowInfoBanner;

        private readonly IConfigurationService _configurationService;

        public InfoBannerViewModel(IUiThreadService uiThreadService,
            IConfigurationService configurationService)
            : base(uiThreadService)
        {
            _configurationService = configurationService;
        }

        /// <summary>
        /// Chosen once in Initialize and shared by the initial read and the write in
        /// CloseInfoBanner.
        /// </summary>
        private ConfigurationKey<bool> _configurationKey;
        private NormeVanCategory _selectedActivityType;

        public bool ShouldShowInfoBanner
        {
            get => _shouldShowInfoBanner;
            set => SetValue(ref _shouldShowInfoBanner, value);
        }

        public ICommand CloseInfoBannerCommand
        {
            get => _closeInfoBannerCommand;
            set => SetValue(ref _closeInfoBannerCommand, value);
        }
        
        public NormeVanCategory SelectedActivityType
        {
            get => _selectedActivityType;
            set => SetValue(ref _selectedActivityType, value);
        }

        public async Task Initialize(NormeVanCategory selectedActivityType)
        {
            SelectedActivityType = selectedActivityType;
            InitializeCommands();
            _configurationKey = IdentifyConfigurationKey();
            ShouldShowInfoBanner = await _configurationService.GetConfiguration(_configurationKey);
        }

        /// <summary>
        /// Only physical, social and hearing activity have a banner key; StepCounter or any other
        /// category throws.
        /// </summary>
        private ConfigurationKey<bool> IdentifyConfigurationKey()
        {
            switch (SelectedActivityType)
            {
                case NormeVanCategory.PhysicalActivity:
                    return ConfigurationKeys.ShowPhysicalActivityBanner;
                case NormeVanCategory.SocialActivity:
                    return ConfigurationKeys.ShowSocialActivityBanner;
                case NormeVanCategory.HearingActivity:
                    return ConfigurationKeys.ShowHearingActivityBanner;
                default:
                    throw new ArgumentOutOfRangeException(SelectedActivityType.ToString(),
                        "Unknown ActivityType selected");
            }
        }

        private async Task CloseInfoBanner()
        {
            // Writes false to the key Initialize reads, so a later Initialize of the same category
            // reads false and keeps the banner hidden.
            await _configurationService.SetConfiguration(_configurationKey,false);
            ShouldShowInfoBanner = false;
        }
        
        private void InitializeCommands()
        {
            CloseInfoBannerCommand = new AsyncCommand(async param => await CloseInfoBanner());
        }
    }
}
