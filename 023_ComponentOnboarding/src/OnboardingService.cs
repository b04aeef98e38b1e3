/*
 * Keeps one welcome page path and named groups of feature page paths, and shows them as popups.
 * Registration rejects a second welcome page, a repeated group name and any path already in
 * another group. Show asks DeterminePagesToShow which pages the scope selects, which also records
 * every currently registered page as shown in configuration. It then binds fresh view models to
 * the feature popup, and to the welcome popup when one is chosen, before opening one of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Contracts.Models;
using Component.Onboarding.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Component.Onboarding
{
    public sealed partial class OnboardingService : IOnboardingService
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IConfigurationService _configurationService;
        private readonly IViewRepository _viewRepository;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// Setting names; the constructor combines each with the class's full type name to form the
        /// stored configuration keys.
        /// </summary>
        private const string ListOfShownPagesConfigurationKey = "ListOfShownPagesConfigurationKey";
        private const string WelcomePageConfigurationKey = "ShownWelcomePageConfigurationKey";

        internal readonly ConfigurationKey<List<string>> ShownPagesConfigurationKey;
        internal readonly ConfigurationKey<string> ShownWelcomePageConfigurationKey;

        public OnboardingService(IPopupNavigationService popupNavigationService,
            IConfigurationService configurationService,
            IViewRepository viewRepository,
            IColorRepository colorRepository,
            ILocalizationService localizationService)
        {
            _popupNavigationService = popupNavigationService;
            _configurationService = configurationService;
            _viewRepository = viewRepository;
            _colorRepository = colorRepository;
            _localizationService = localizationService;

            // SortedDictionary keeps groups ordered by name, so flattened page lists follow group
            // name, then registration order: groups "b":[p3] and "a":[p1,p2] give p1, p2, p3.
            GroupsAndTheirPages = new SortedDictionary<string, string[]>();
            ShownPagesConfigurationKey = new ConfigurationKey<List<string>>(typeof(OnboardingService).FullName, ListOfShownPagesConfigurationKey);
            ShownWelcomePageConfigurationKey = new ConfigurationKey<string>(typeof(OnboardingService).FullName, WelcomePageConfigurationKey);
        }

        internal IDictionary<string, string[]> GroupsAndTheirPages { get; }

        public Task RegisterWelcomePage(string viewsPath)
        {
            // Only a null or empty WelcomePage counts as unset, so registering an empty path still
            // allows a later registration.
            AssertWelcomePageIsNotAlreadySet();

            WelcomePage = viewsPath;

            return Task.CompletedTask;
        }

        public string WelcomePage { get; private set; }

        public Task RegisterOnboardingPages(string group, params string[] viewsPaths)
        {
            AssertTheGroupIsNotAlreadyRegistered(group);
            AssertNoneOfTheViewPathsAreAlreadyRegistered(viewsPaths);

            // Duplicates inside viewsPaths itself pass, since the check above compares only
            // against earlier groups.
            GroupsAndTheirPages[group] = viewsPaths;

            return Task.CompletedTask;
        }

        public async Task Show(OnboardingScope scope = OnboardingScope.NotYetShownPages)
        {
            var (pageToShow, stackOfPagesToShow) = await DeterminePagesToShow(scope);

            // With no feature pages chosen nothing opens, even if a welcome page was selected.
            if (stackOfPagesToShow.Any())
            {
                if (!string.IsNullOrEmpty(pageToShow))
                {
                    var model = new WelcomePageShellViewModel(_viewRepository, _popupNavigationService, _colorRepository)
                    {
                        ContentPath = WelcomePage
                    };
                    (await _viewRepository.Retrieve<PopupPage>("/onboarding/welcome")).BindingContext = model;
                    // The feature popup is bound before the welcome popup opens because the
                    // welcome page's Discover command shows it by route without binding it.
                    await SetupFeaturePageShellView(stackOfPagesToShow);
                    await _popupNavigationService.ShowPopupAsync("/onboarding/welcome", animate: true);
                }
                else
                {
                    await SetupFeaturePageShellView(stackOfPagesToShow);
                    await _popupNavigationService.ShowPopupAsync("/onboarding/feature", animate: true);
                }
            }
        }

        private async Task SetupFeaturePageShellView(List<string> stackOfPagesToShow)
        {
            var model = new FeaturePageShellViewModel(_popupNavigationService, _viewRepository, _colorRepository, _localizationService)
            {
                StackOfPagesToShow = stackOfPagesToShow
            };
            (await _viewRepository.Retrieve<PopupPage>("/onboarding/feature")).BindingContext = model;
        }

        private async Task<Tuple<string, List<string>>> DeterminePagesToShow(OnboardingScope onboardingScope)
        {
            // A missing stored list becomes empty, and the stored welcome page, possibly null, is
            // added so it counts as shown.
            var alreadyShownPages = await _configurationService.GetConfiguration(ShownPagesConfigurationKey) ?? new List<string>();
            alreadyShownPages.Add(await _configurationService.GetConfiguration(ShownWelcomePageConfigurationKey));

            // Both settings are overwritten with what is registered now, before the scope is
            // evaluated, so the next NotYetShownPages call treats every current page as seen.
            await _configurationService.SetConfiguration(ShownWelcomePageConfigurationKey, WelcomePage);
            await _configurationService.SetConfiguration(ShownPagesConfigurationKey, AllPagesWithoutWelcomePage.ToList());

            // Example for NotYetShownPages: stored [p1] plus stored welcome w, with welcome w and
            // pages p1, p2, p3 registered, gives (null, [p2, p3]); an unknown scope gives no
            // pages.
            var tuple = onboardingScope switch
            {
                OnboardingScope.WelcomePageAndFeaturePages => (WelcomePage, AllFeaturePages.ToList()),
                OnboardingScope.AllFeaturePages => ((string) null, AllPagesWithoutWelcomePage.ToList()),
                OnboardingScope.NotYetShownPages => (alreadyShownPages.Contains(WelcomePage)
                    ? null
                    : WelcomePage,
                    AllFeaturePages.Except(alreadyShownPages).ToList()),
                _ => ((string) null, new List<string>())
            };

            // Converted to a Tuple so Show can deconstruct it.
            return Tuple.Create(tuple.Item1, tuple.Item2);
        }

        private IEnumerable<string> AllFeaturePages
        {
            get
            {
                return GroupsAndTheirPages.Values
                    .SelectMany(group => group);
            }
        }

        private IEnumerable<string> AllPagesWithoutWelcomePage
        {
            get
            {
                return GroupsAndTheirPages.Values
                    .SelectMany(group => group);
            }
        }

        private void AssertNoneOfTheViewPathsAreAlreadyRegistered(string[] viewsPaths)
        {
            var setOfFeaturePagesAlreadyRegistered = new HashSet<string>(GroupsAndTheirPages.Values
                .SelectMany(pages => pages));

            if (!setOfFeaturePagesAlreadyRegistered.Overlaps(viewsPaths)) return;
            var viewPathsAlreadyRegistered = string.Join(", ", setOfFeaturePagesAlreadyRegistered.Intersect(viewsPaths));
            throw new ArgumentException("You are trying to register view paths already registered: " + viewPathsAlreadyRegistered);
        }

        private void AssertTheGroupIsNotAlreadyRegistered(string group)
        {
            if (GroupsAndTheirPages.ContainsKey(group)) throw new ArgumentException("Group " + @group + " is already registered");
        }

        private void AssertWelcomePageIsNotAlreadySet()
        {
            if (!IsWelcomePageSet()) return;
            throw new ArgumentException(WelcomePage + " is already set as the welcome page");
        }

        private bool IsWelcomePageSet()
        {
            return !string.IsNullOrEmpty(WelcomePage);
        }
    }
}
