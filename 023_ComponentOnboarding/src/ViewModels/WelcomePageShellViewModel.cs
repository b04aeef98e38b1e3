/*
 * Backs the welcome popup, exposing fixed texts, two branding colors read once at construction,
 * and the content view at ContentPath. Discover opens the feature popup on top of this one, while
 * Skip removes the top popup.
 */
using System.Windows.Input;
using Component.Contracts;
using Component.Onboarding.ViewModels;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Component.Onboarding.ViewModels
{
    using Command = Xamarin.Forms.Command;

    public class WelcomePageShellViewModel : BaseViewModel
    {
        private readonly IViewRepository _viewRepository;
        private readonly IPopupNavigationService _popupNavigationService;

        public WelcomePageShellViewModel(IViewRepository viewRepository,
            IPopupNavigationService popupNavigationService,
            IColorRepository colorRepository)
        {
            _viewRepository = viewRepository;
            _popupNavigationService = popupNavigationService;

            DiscoverCommand = new Command(async () =>
            {
                // Opens the feature popup by route only, so its binding context must already be
                // set, as OnboardingService.Show does before opening this popup.
                await _popupNavigationService.ShowPopupAsync("/onboarding/feature", animate: true);
            });

            SkipCommand = new Command(async () =>
            {
                await _popupNavigationService.RemovePopupAsync(animate: true);
            });

            SetColorsFromBranding(colorRepository);
        }

        public string HeaderText { get; set; } = "Introduction";

        public string DiscoverButtonText { get; set; } = "Discover";

        public string SkipButtonText { get; set; } = "Skip Introduction";

        private void SetColorsFromBranding(IColorRepository colorRepository)
        {
            MainAccentColor = colorRepository.Retrieve(ColorKeys.AccentColor).Result;
            BackgroundColor = colorRepository.Retrieve(ColorKeys.BackgroundColor).Result;
        }

        public Color BackgroundColor { get; set; }

        public Color MainAccentColor { get; set; }

        public ICommand SkipCommand { get; set; }

        public ICommand DiscoverCommand { get; set; }

        private string _contentPath;

        public string ContentPath
        {
            get => _contentPath;
            set
            {
                // Content is computed from ContentPath, so it is announced here too.
                SetValue(ref _contentPath, value);
                NotifyPropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// Retrieves the view again, blocking, on every read rather than keeping it.
        /// </summary>
        public View Content => _viewRepository.Retrieve<ContentView>(ContentPath).Result;
    }
}
