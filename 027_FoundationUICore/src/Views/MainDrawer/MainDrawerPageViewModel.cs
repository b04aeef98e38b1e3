/*
 * Connects drawer menu selection to the detail page. InitMasterPageItems builds a
 * MasterPageViewModel around the items and subscribes OnSelectedItemChanged. Each later selection
 * hides the drawer and calls NavigateFrom on the previously selected items. It then resolves the
 * chosen item's view model to a navigation page through the page cache, publishes that page as
 * DetailPage and as the platform's current navigation, and marks the item selected. Marking an
 * item selected sets Title; for INavigateable view models it also invokes the registered callback,
 * calls NavigatedTo and adds the view model to the navigation stack.
 */
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MainDrawerPageViewModel : PropertyChangedHandlerBase
    {
        /// <summary>
        /// Raised from the ShowMasterPage setter with the new value.
        /// </summary>
        public event EventHandler<bool> OnViewModelAppearing;

        private readonly INavigationService<PropertyChangedHandlerBase> _navigationService;
        private readonly ICommandFactoryService _commandFactoryService;
        /// <summary>
        /// Set by OnSelectMasterPageItem; only one callback is kept, and a later call replaces it.
        /// </summary>
        private Action<MasterPageItem> _masterPageItemSelected;
        private MasterPageViewModel _masterPageViewModel;
        private object _detailPage;
        private bool _showMasterPage;
        private string _title;
        private readonly IPlatformNavigationProvider _platformNavigationProvider;
        private readonly IFormsPageCache _formsPageCache;

        public MasterPageViewModel MasterPageViewModel
        {
            get => _masterPageViewModel;
            set => SetValue(ref _masterPageViewModel, value);
        }

        /// <summary>
        /// Plain auto-property: assigning it raises no change notification.
        /// </summary>
        public ToolbarViewModel ToolbarViewModel { get; set; }

        public object DetailPage
        {
            get => _detailPage;
            set => SetValue(ref _detailPage, value);
        }

        public bool ShowMasterPage
        {
            get => _showMasterPage;
            set
            {
                SetValue(ref _showMasterPage, value);
                // Raised on every assignment whether or not the value changed, because SetValue's
                // result is not checked; so each HideMasterPage raises
                // OnViewModelAppearing(false).
                OnAppearing(value);
            }
        }

        public string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }

        public MainDrawerPageViewModel(
            INavigationService<PropertyChangedHandlerBase> navigationService,
            ICommandFactoryService commandFactoryService,
            IPlatformNavigationProvider platformNavigationProvider,
            IFormsPageCache formsPageCache)
        {
            _platformNavigationProvider = platformNavigationProvider;
            _formsPageCache = formsPageCache;
            _commandFactoryService = commandFactoryService;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Throws on an empty sequence because of First. The listener is added by the builder.
        /// Build assigns SelectedItem before the builder attaches its listener, so that first
        /// assignment notifies no one.
        /// </summary>
        public void InitMasterPageItems(IEnumerable<MasterPageItem> masterPageItems)
        {
            MasterPageViewModel = new MasterPageViewModelBuilder()
                .WithMasterPageItems(masterPageItems)
                .WithSelectedItem(masterPageItems.First())
                .WithListenerForSelectedItem(OnSelectedItemChanged)
                .WithCommandFactoryService(_commandFactoryService)
                .Build();

            // The builder set SelectedItem before the listener existed, so the detail page and
            // selection state are applied here by hand.
            var selectedItem = MasterPageViewModel.SelectedItem;
            SetDetailPage(selectedItem);

            SelectMasterPageItem(selectedItem);
            // Now that the listener is attached, the SelectedItem assignment inside runs
            // OnSelectedItemChanged for the item it finds.
            InitSelectedItem();
        }

        private void InitSelectedItem()
        {
            var masterPageItems = MasterPageViewModel.MasterPageItems;
            var selectedItem = masterPageItems.FirstOrDefault(item => item.IsSelected);

            // No item is marked selected, so fall back to the first item.
            if (selectedItem == null)
            {
                MasterPageViewModel.SelectedItem = MasterPageViewModel.MasterPageItems.FirstOrDefault();
                return;
            }

            // Matches by Title, so when titles are duplicated the earliest item wins.
            MasterPageViewModel.SelectedItem =
                MasterPageViewModel.MasterPageItems.FirstOrDefault(item => Equals(item.Title, selectedItem.Title));
        }

        /// <summary>
        /// Ignores the event arguments and reads SelectedItem directly. Previous items are reset
        /// before the new one is selected, so NavigateFrom on the old view model runs before
        /// NavigatedTo on the new one.
        /// </summary>
        private void OnSelectedItemChanged(object sender, MasterPageItem e)
        {
            HideMasterPage();
            var masterPageItems = MasterPageViewModel.MasterPageItems;
            var selectedPageItem = MasterPageViewModel.SelectedItem;
            ResetSelectionStateOfPreviousSelectedItems(masterPageItems, selectedPageItem);
            SetDetailPage(selectedPageItem);
            SelectMasterPageItem(selectedPageItem);
        }

        private void SetDetailPage(MasterPageItem selectedPageItem)
        {
            // The page cache supplies the navigation page for the item's view model; DetailPage
            // and the platform navigation receive that same page object.
            var selectedPageViewModel = selectedPageItem.ViewModel;
            var eventPage = _formsPageCache.GetNavigationPageForViewModel(selectedPageViewModel);
            DetailPage = eventPage;
            _platformNavigationProvider.SetCurrentNavigation(eventPage);
        }

        private void HideMasterPage()
        {
            ShowMasterPage = false;
        }

        private void SelectMasterPageItem(MasterPageItem pageToBeSelected)
        {
            // An item that is already selected is skipped entirely, so reselecting it does not
            // repeat NavigatedTo or add its view model to the navigation stack again.
            if (pageToBeSelected == null || pageToBeSelected.IsSelected)
            {
                return;
            }

            pageToBeSelected.IsSelected = true;
            Title = pageToBeSelected.Title;

            // Title changes for any item, but the callback, NavigatedTo and the stack update
            // happen only for INavigateable view models.
            if (!(pageToBeSelected.ViewModel is INavigateable navigateable))
            {
                return;
            }

            _masterPageItemSelected?.Invoke(pageToBeSelected);

            navigateable.NavigatedTo(null);
            _navigationService.AddToNavigationStack(pageToBeSelected.ViewModel);
        }

        public void OnSelectMasterPageItem(Action<MasterPageItem> callbackAction)
        {
            _masterPageItemSelected = callbackAction;
        }

        private static void ResetSelectionStateOfPreviousSelectedItems(IEnumerable<MasterPageItem> masterPageItems, MasterPageItem pageItemToSelect)
        {
            if (masterPageItems == null)
            {
                return;
            }

            // Every selected item other than the new one is cleared, so several stale selections
            // are all handled; items are compared with Equals.
            foreach (var item in masterPageItems.Where(item => !Equals(item, pageItemToSelect)).Where(item => item.IsSelected))
            {
                if (item.ViewModel is INavigateable navItemToBeDisposed)
                {
                    navItemToBeDisposed.NavigateFrom(null);
                }
                // Clearing IsSelected also switches the item's icon back to its unselected source.
                item.IsSelected = false;
            }
        }

        public void OnAppearing(bool value)
        {
            OnViewModelAppearing?.Invoke(this, value);
        }
    }
}
