/*
 * Hosts the drawer layout and keeps each detail NavigationPage supplied with the shared toolbar
 * buttons and the overlay view held by the bound MainDrawerPageViewModel. A new detail arrives
 * through the DetailDrawerPage setter. The setter copies toolbar items onto it, moves the overlay
 * from the old detail's current page to the new one, and moves the push and pop handlers before it
 * assigns Detail. After that, PageOnNavigationRequested strips the overlay and buttons before each
 * push or pop, and PageOnNavigated restores them according to stack depth and the
 * overlay-on-sub-pages flag. All helpers read the view model from BindingContext and skip adding
 * toolbar items or the overlay while it is not a MainDrawerPageViewModel.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace FoundationUI.Core.Views.MainDrawer {
    public partial class MainDrawerPage : MasterDetailPage
    {
        /// <summary>
        /// Registered as a BindableProperty so it can be set by binding or style; the last argument
        /// is the default used until a value is assigned.
        /// </summary>
        public static readonly BindableProperty MenuBackgroundColorProperty = BindableProperty.Create("MenuBackgroundColor", typeof(Color), typeof(MainDrawerPage), Color.FromHex("FFD60925"));

        public Color MenuBackgroundColor
        {
            get { return (Color)GetValue(MenuBackgroundColorProperty); }
            set { SetValue(MenuBackgroundColorProperty, value); }
        }

        public MainDrawerPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires MainDrawerPageViewModel.InitMasterPageItems to have run, because
        /// MasterPageViewModel is read without a null check and First throws on an empty item list.
        /// Assigning SelectedItem always raises SelectedMasterPageItemChanged, so the listener
        /// attached by the builder runs again for the first item: the drawer hides and the detail
        /// page is resolved once more.
        /// </summary>
        public void InitFromViewModel(MainDrawerPageViewModel mainDrawerViewModel)
        {
            BindingContext = mainDrawerViewModel;
            var masterPageViewModel = mainDrawerViewModel.MasterPageViewModel;
            var selectedMasterPageItem = masterPageViewModel.MasterPageItems.First();
            masterPageViewModel.SelectedItem = selectedMasterPageItem;
        }

        public Page DetailDrawerPage
        {
            set
            {
                // Anything other than a NavigationPage is ignored, and the current Detail stays.
                var newNavigationPage = value as NavigationPage;
                if (newNavigationPage == null)
                {
                    return;
                }

                AddToolbarItems(newNavigationPage);

                // The old Detail is still assigned here, so the overlay is detached from its
                // current page before it is attached to the new one; a single OverlayView instance
                // is shared by all details.
                RemoveControlCenterView(Detail as NavigationPage);
                AddControlCenterView(newNavigationPage);

                // Remove handlers and add them on the new page
                ManageEventHandlers(newNavigationPage);

                var mainDrawerPageViewModel = BindingContext as MainDrawerPageViewModel;
                if (mainDrawerPageViewModel != null && mainDrawerPageViewModel.ToolbarViewModel != null)
                {
                    // Each new detail starts with the overlay hidden; this also makes the overlay
                    // and its host ContentView input transparent.
                    mainDrawerPageViewModel.ToolbarViewModel.OverlayVisibility = false;
                }

                Detail = newNavigationPage;
            }
        }

        /// <summary>
        /// Must run before Detail is replaced, because it reads Detail to unsubscribe the old page;
        /// otherwise the old page would keep calling these handlers.
        /// </summary>
        private void ManageEventHandlers(NavigationPage newNavigationPage)
        {
            if (Detail is NavigationPage oldNavigationPage)
            {
                oldNavigationPage.PushRequested -= PageOnNavigationRequested;
                oldNavigationPage.Pushed -= PageOnNavigated;
                oldNavigationPage.PopRequested -= PageOnNavigationRequested;
                oldNavigationPage.Popped -= PageOnNavigated;
            }

            newNavigationPage.PushRequested += PageOnNavigationRequested;
            newNavigationPage.Pushed += PageOnNavigated;
            newNavigationPage.PopRequested += PageOnNavigationRequested;
            newNavigationPage.Popped += PageOnNavigated;
        }

        /// <summary>
        /// Runs before the push or pop, while CurrentPage is still the page being left, so the
        /// overlay host and buttons on that page are emptied.
        /// </summary>
        private void PageOnNavigationRequested(object sender, NavigationEventArgs e)
        {
            RemoveControlCenterView(sender as NavigationPage);
            (sender as NavigationPage)?.ToolbarItems.Clear();
        }

        /// <summary>
        /// Runs after a push or pop. When overlays are enabled on sub-pages, only the overlay is
        /// restored and the toolbar buttons are not re-added. Otherwise the shared buttons and the
        /// overlay appear only on the root page (StackDepth 1).
        /// </summary>
        private void PageOnNavigated(object sender, NavigationEventArgs e)
        {
            var navigationPage = sender as NavigationPage;
            var viewModel = BindingContext as MainDrawerPageViewModel;

            if (viewModel?.ToolbarViewModel != null && viewModel.ToolbarViewModel.OverlayViewOnSubPagesEnabled)
            {
                AddControlCenterView(navigationPage);
            }
            else if (navigationPage != null && navigationPage.StackDepth > 1)
            {
                // Example: after a push onto the root, StackDepth is 2, so the sub-page shows no
                // shared buttons; popping back gives StackDepth 1, and the else branch restores
                // them.
                navigationPage.ToolbarItems.Clear();
            }
            else
            {
                AddToolbarItems(navigationPage);
                AddControlCenterView(navigationPage);
            }
        }

        /// <summary>
        /// Expects the page content to be a MainDrawerOverlayGrid whose second child is the overlay
        /// host.
        /// </summary>
        private void RemoveControlCenterView(NavigationPage page)
        {
            // Only a ContentPage as the current page can carry the overlay host; other pages are
            // left alone.
            var contentPage = page?.CurrentPage as ContentPage;
            if (contentPage == null)
            {
                return;
            }

            var masterDetailPageGridContainer = contentPage.Content as MainDrawerOverlayGrid;
            if (masterDetailPageGridContainer?.Children.Count > 1 && masterDetailPageGridContainer.Children[1] is ContentView masterDetailPageGridContainerContent)
            {
                // Setting Content to null detaches the shared OverlayView from this host.
                masterDetailPageGridContainerContent.Content = null;
            }
            else
            {
                // Without a host, the visibility flag is left untouched as well.
                return;
            }

            // With overlays on sub-pages enabled, the overlay is also hidden whenever it is
            // detached.
            if (BindingContext is MainDrawerPageViewModel mainDrawerPageViewModel && mainDrawerPageViewModel.ToolbarViewModel?.OverlayViewOnSubPagesEnabled == true)
            {
                mainDrawerPageViewModel.ToolbarViewModel.OverlayVisibility = false;
            }
        }

        /// <summary>
        /// Puts the view model's OverlayView into child 1 of the current page's
        /// MainDrawerOverlayGrid; a layout without that ContentView is skipped silently.
        /// </summary>
        private void AddControlCenterView(NavigationPage navigationPage)
        {
            var mainDrawerPageViewModel = BindingContext as MainDrawerPageViewModel;

            if (mainDrawerPageViewModel == null)
            {
                return;
            }

            if (mainDrawerPageViewModel.ToolbarViewModel == null)
            {
                return;
            }

            var contentPage = navigationPage?.CurrentPage as ContentPage;
            if (contentPage == null)
            {
                return;
            }

            var masterDetailPageGridContainer = contentPage.Content as MainDrawerOverlayGrid;
            // Same index assumption as in RemoveControlCenterView.
            if (masterDetailPageGridContainer?.Children.Count > 1)
            {
                if (masterDetailPageGridContainer.Children[1] is ContentView masterDetailPageGridContainerContent)
                {
                    masterDetailPageGridContainerContent.Content = mainDrawerPageViewModel.ToolbarViewModel.OverlayView;
                }
            }
        }

        /// <summary>
        /// Replaces rather than appends: the page's items are cleared first, then every shared
        /// ToolbarItem is added from a list copy, so calling it twice leaves one set.
        /// </summary>
        private void AddToolbarItems(Page page)
        {
            var pageViewModel = BindingContext as MainDrawerPageViewModel;
            if (pageViewModel?.ToolbarViewModel?.ToolbarItems != null)
            {
                page.ToolbarItems.Clear();
                foreach (var toolbarItem in pageViewModel.ToolbarViewModel.ToolbarItems.ToList())
                {
                    page.ToolbarItems.Add(toolbarItem);
                }
            }
        }
    }
}
