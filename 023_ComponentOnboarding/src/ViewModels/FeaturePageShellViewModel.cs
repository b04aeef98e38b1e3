/*
 * Drives the feature popup as a pager over a list of view paths, with CurrentContentView as the
 * index of the page on screen. The navigation commands move that index, and the close command
 * clears the views and removes every popup. Button labels, commands, visibility and Content are
 * all computed from the index and list length, so each index change re-raises their notifications
 * for bindings to pick up the new page.
 */
using System.Collections.Generic;
using System.Linq;
using Component.Contracts;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Component.Onboarding.ViewModels
{
    using Command = Xamarin.Forms.Command;

    public class FeaturePageShellViewModel : BaseViewModel
    {
        private readonly Command _closeOnboardingCommand;
        private readonly Command _navigateNextCommand;
        private readonly Command _navigatePreviousCommand;
        private readonly IViewRepository _viewRepository;
        private readonly ILocalizationService _localizationService;

        public FeaturePageShellViewModel(IPopupNavigationService popupNavigationService,
            IViewRepository viewRepository,
            IColorRepository colorRepository,
            ILocalizationService localizationService)
        {
            _viewRepository = viewRepository;
            _localizationService = localizationService;
            SetColorsFromBranding(colorRepository);

            // No lower bound check; this command is only handed out through LeftButtonCommand when
            // IsFirstPage is false.
            _navigatePreviousCommand = new Command(() =>
            {
                CurrentContentView -= 1;
            });

            // Command<T> derives from Command so it fits the field; its list argument is ignored,
            // and it is only handed out through RightButtonCommand off the last page.
            _navigateNextCommand = new Command<IReadOnlyList<string>>(stackOfPagesToShow =>
            {
                CurrentContentView += 1;
            });

            _closeOnboardingCommand = new Command(async () =>
            {
                OnboardingContentViews = null;
                await popupNavigationService.RemoveAllPopupAsync(true);
            });
        }

        private int _currentContentView;
        private List<string> _stackOfPagesToShow;
        private IEnumerable<View> _onboardingContentViews;

        /// <summary>
        /// Blocks on the repository task and fetches the view for the current index on every read;
        /// an empty list gives null.
        /// </summary>
        public View Content => StackOfPagesToShow.Any() ? 
            _viewRepository.Retrieve<ContentView>(StackOfPagesToShow[CurrentContentView]).Result : 
            null;

        public IEnumerable<View> OnboardingContentViews
        {
            get => _onboardingContentViews;
            set => SetValue(ref _onboardingContentViews, value);
        }

        public string LeftButtonLabel => _localizationService.GetLocalizedString("Onboarding_Previous");
        /// <summary>
        /// Example with three pages: at index 0 the right label is Next and the left button closes;
        /// at index 2 the label is Close and the right button closes.
        /// </summary>
        public string RightButtonLabel => _localizationService.GetLocalizedString(IsLastPage() ? "Onboarding_Close" : "Onboarding_Next");

        public bool IsLeftButtonVisible => !IsFirstPage();
        /// <summary>
        /// Hidden on the last page, where the right button already closes.
        /// </summary>
        public bool IsCloseButtonVisible => !IsLastPage();

        public Command LeftButtonCommand => IsFirstPage() ? _closeOnboardingCommand : _navigatePreviousCommand;
        public Command RightButtonCommand => IsLastPage() ? _closeOnboardingCommand : _navigateNextCommand;
        public Command CloseOnboardingCommand => _closeOnboardingCommand;

        public List<string> StackOfPagesToShow
        {
            get => _stackOfPagesToShow;
            set
            {
                SetValue(ref _stackOfPagesToShow, value);
                // Resolves every path to a view immediately, blocking on each retrieval, so
                // OnboardingContentViews matches the new stack.
                OnboardingContentViews = StackOfPagesToShow.Select(x => (View) _viewRepository.Retrieve<ContentView>(x).Result).ToList();
            }
        }

        public int CurrentContentView
        {
            get => _currentContentView;
            set
            {
                SetValue(ref _currentContentView, value);
                NotifyPropertyChanged(nameof(IsCloseButtonVisible));
                NotifyPropertyChanged(nameof(IsLeftButtonVisible));
                NotifyPropertyChanged(nameof(LeftButtonLabel));
                NotifyPropertyChanged(nameof(LeftButtonCommand));
                NotifyPropertyChanged(nameof(RightButtonLabel));
                NotifyPropertyChanged(nameof(RightButtonCommand));
                NotifyPropertyChanged(nameof(Content));
            }
        }

        public Color RightButtonBackgroundColor { get; private set; }
        public Color LeftButtonBackgroundColor { get; private set; }
        public Color BackgroundColor { get; private set; }
        public Color TextColor { get; private set; }

        private void SetColorsFromBranding(IColorRepository colorRepository)
        {
            // Colors are fetched once, blocking, at construction; their setters raise no change
            // notification.
            RightButtonBackgroundColor = colorRepository.Retrieve(ColorKeys.AccentColor).Result;
            LeftButtonBackgroundColor = colorRepository.Retrieve(ColorKeys.ButtonColor).Result;
            BackgroundColor = colorRepository.Retrieve(ColorKeys.BackgroundColor).Result;
            TextColor = colorRepository.Retrieve(ColorKeys.TextColor).Result;
        }

        private bool IsLastPage()
        {
            // An empty list is never last (0 == 1 is false), and IsFirstPage also treats it as not
            // first.
            return StackOfPagesToShow.Count == CurrentContentView + 1;
        }

        private bool IsFirstPage()
        {
            return StackOfPagesToShow.Any() && CurrentContentView == 0;
        }
    }
}
