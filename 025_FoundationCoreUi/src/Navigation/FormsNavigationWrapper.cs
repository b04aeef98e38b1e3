using System;
using System.Linq;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities.OptionalPattern;
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Holds the current NavigationPage and performs push and pop operations on its INavigation.
    /// </summary>
    public class FormsNavigationWrapper: IPlatformNavigation<Xamarin.Forms.Page, PropertyChangedHandlerBase>, IPlatformNavigationProvider
    {
        #region events
        /// <summary>
        /// Called when the current navigation page has changed.
        /// </summary>
        public event EventHandler<Page> NavigationPageChanged;
        #endregion

        #region fields
        private static readonly string LogTag = "FormsNavigationService";
        private NavigationPage _navigationPage;
        private INavigation _navigation;
        private readonly IFormsNavigationEventWrapper _formsNavigationEventWrapper;
        private INavigation _previousNavigationToBeRestoredAfterModalNavigation;
        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public FormsNavigationWrapper(IFormsNavigationEventWrapper formsNavigationEventWrapper)
        {
            _formsNavigationEventWrapper = formsNavigationEventWrapper;

        }
        
        #region IPlatformNavigationProvider
        /// <summary>
        /// Wraps the page in a new NavigationPage and makes it the current navigation root.
        /// </summary>
        public void SetCurrentNavigation(Page pageToBeWrappedByNavigationPage)
        {
            var navigationPage = WrapPageInNavigationRoot(pageToBeWrappedByNavigationPage);
            SetCurrentNavigation((NavigationPage)navigationPage);
        }

        /// <summary>
        /// Return the navigation page
        /// </summary>
        /// <returns></returns>
        public NavigationPage GetCurrentNavigationPage()
        {
            return _navigationPage;
        }

        /// <summary>
        /// Wraps a given page, e.g. a ContentPage, in a navigation page.
        /// </summary>
        /// <param name="pageToBeWrappedByNavigationPage">The page</param>
        /// <returns>The navigation root containing this page</returns>
        public object WrapPageInNavigationRoot(Page pageToBeWrappedByNavigationPage)
        {
            return WrapPageInNavigationRoot_Static(pageToBeWrappedByNavigationPage);
        }

        /// <summary>
        /// Static so a navigation root can be built without a wrapper instance; the bar is styled
        /// white with black text.
        /// </summary>
        public static object WrapPageInNavigationRoot_Static(Page pageToBeWrappedByNavigationPage)
        {
            var navigationPage = new NavigationPage(pageToBeWrappedByNavigationPage);

            navigationPage.BarBackgroundColor = Xamarin.Forms.Color.White;
			navigationPage.BarTextColor = Xamarin.Forms.Color.Black;
            return navigationPage;
        }

        /// <summary>
        /// Creates a toolbar item for a page.
        /// </summary>
        /// <param name="toolbarArgs"></param>
        /// <param name="page"></param>
        public void ProcessToolbarItemForPage(ToolbarArgs toolbarArgs, Page page)
        {
            if (toolbarArgs == null)
                return;

            // The toolbar item gets an empty icon path, so it shows only the title.
            page.ToolbarItems.Add(new ToolbarItem(toolbarArgs.Title, string.Empty, toolbarArgs.Activated));
        }
        
        /// <summary>
        /// Set the current used navigation as navigation object.
        /// </summary>
        /// <param name="navigationPage"></param>
        public void SetCurrentNavigation(object navigationPage)
        {
            // A non-NavigationPage argument becomes null and is rejected with an error log.
            SetCurrentNavigation(navigationPage as NavigationPage);
        }

        /// <summary>
        /// Set the current used navigation as navigation object.
        /// </summary>
        /// <param name="navigationPage"></param>
        public void SetCurrentNavigation(NavigationPage navigationPage)
        {
            if (navigationPage == null)
            {
                Log.Error("Navigation page is not valid");
                return;
            }

            // Events are hooked before the fields change, so pushes on the new page are reported
            // from the start.
            _formsNavigationEventWrapper.SetupFromNavigationPage(navigationPage);

            _navigationPage = navigationPage;
            _navigation = navigationPage.Navigation;

            // Subscribers learn about the new root only after _navigation has been updated.
            OnNavigationPageChanged(_navigationPage);
        }

        /// <summary>
        /// Navigates to page
        /// </summary>
        /// <param name="page"></param>
        /// <returns>The task of the navigation</returns>
        public Task NavigateAsync(Page page)
        {
            // Returns a completed task when no navigation page has been set yet, so callers can
            // still await.
            if (_navigation == null)
            {
                Log.Error("Cannot navigate, navigation object not set (yet)");
                return Task.FromResult(0);
            }

            return _navigation.PushAsync(page);
        }

        /// <summary>
        /// Navigates to page modal
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public Task NavigateModalAsync(Page page)
        {
            // Unlike NavigateAsync, this does not check for a missing navigation and throws if
            // none is set.
            return _navigation.PushModalAsync(page);
        }

        /// <summary>
        /// Process the binding context - to create the connection between view und viewmodel
        /// </summary>
        /// <param name="page"></param>
        /// <param name="viewModel"></param>
        public void ProcessBindingContext(Page page, PropertyChangedHandlerBase viewModel)
        {
            page.BindingContext = viewModel;
        }

        /// <summary>
        /// Goes back
        /// </summary>
        /// <returns></returns>
        public Task Back()
        {
            // NavigationStack holds at least the root page, so this guard only catches an empty
            // stack, not popping the root.
            if (!_navigation.NavigationStack.Any())
            {
                Log.Warning("Cannot navigate back");
                // Returns a completed task so callers can await without branching.
                return Task.Delay(0);
            }

            return _navigation.PopAsync();
        }

        /// <summary>
        /// Goes back on the modal stack
        /// </summary>
        /// <returns></returns>
        public Task BackModal()
        {
            if (!_navigation.ModalStack.Any())
            {
                Log.Warning("Cannot navigate back modal");
                return Task.Delay(0);
            }

            return _navigation.PopModalAsync();
        }

        /// <summary>
        /// Returns the current page on the navigation stack
        /// </summary>
        /// <returns></returns>
        public Maybe<Xamarin.Forms.Page> CurrentPageOnNavigationStack()
        {
            // Last() is the top of the stack, which is the current page.
            var navigationStack = _navigation.NavigationStack;
            if (!navigationStack.Any())
                return Maybe<Xamarin.Forms.Page>.CreateNonValid();

            return new MaybeBuilder<Xamarin.Forms.Page>()
                .WithWrappedObject(navigationStack.Last())
                .WithIsValid()
                .Build();
        }

        /// <summary>
        /// Called when navigationPage has changed
        /// </summary>
        /// <param name="navigationPage">The navigationPage which has changed.</param>
        private void OnNavigationPageChanged(Page navigationPage)
        {
            NavigationPageChanged?.Invoke(this, navigationPage);
        }
        #endregion
    }
}
