/*
 * Keeps a stack of view models in step with platform page navigation. Navigate and NavigateModal
 * resolve a page for the view model, push it on the platform, record a NavigationItem on
 * NavigationStack and tell INavigateable view models they were navigated to; BackAsync, BackModal
 * and the platform's popped event undo this. While the top item was reached modally, items
 * navigated to normally are parked on a side stack and return once a non-modal item is on top
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Utilities.OptionalPattern;
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation.Builder;

namespace Foundation.Core.Ui.Navigation
{
    public class NavigationService<TViewModel, TPage> : INavigationService<TViewModel>
    {
        /// <summary>
        /// Side stack for normal navigations made while the top of NavigationStack was reached
        /// modally. HandleRemoveCurrentNavigationItemAsItIsNavigatedFrom moves its items back, one
        /// per removal.
        /// </summary>
        private readonly Stack<NavigationItem<TViewModel>> _elementsNavigatedToWhileModalElementOnTop =
            new Stack<NavigationItem<TViewModel>>();

        private readonly IPlatformNavigationEventProvider _platformNavigationEventProvider;

        private readonly IResolveViewForViewModelService _resolveViewForViewModelService;

        public NavigationService(
            IPlatformNavigation<TPage, TViewModel> navigationOnPlatform,
            IPlatformNavigationEventProvider platformNavigationEventProvider,
            IResolveViewForViewModelService resolveViewForViewModelService
        )
        {
            _resolveViewForViewModelService = resolveViewForViewModelService;
            _platformNavigationEventProvider = platformNavigationEventProvider;
            NavigationStack = new LinkedList<NavigationItem<TViewModel>>();
            NavigationOnPlatform = navigationOnPlatform;
            // Subscribes to the platform's push and pop events. With a null event provider nothing
            // is subscribed, and popped pages are handled only through BackModal or a direct call
            // to OnPlatformNavigationPopped.
            InitPlatformNavigationEventProvider();
        }

        /// <summary>
        /// Set to the page just pushed by Navigate, after any wrapping in a navigation root;
        /// NavigateModal leaves it unchanged.
        /// </summary>
        public object PageToNavigated { get; set; }
        public IPlatformNavigation<TPage, TViewModel> NavigationOnPlatform { get; set; }

        /// <summary>
        /// Every lookup of the current item in this class reads the last node.
        /// </summary>
        public LinkedList<NavigationItem<TViewModel>> NavigationStack { get; private set; }

        public event EventHandler<TViewModel> OnCurrentViewModelChanged;

        private void InitPlatformNavigationEventProvider()
        {
            if (_platformNavigationEventProvider == null)
            {
                return;
            }

            _platformNavigationEventProvider.NavigationPushed += OnPlatformNavigationPushed;
            _platformNavigationEventProvider.NavigationPopped += OnPlatformNavigationPopped;
        }

        private void OnPlatformNavigationPushed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles a page the platform has already popped. It tells the old top it is navigated
        /// from and removes it, restoring a parked item when allowed. It then notifies the new top
        /// with fresh args marked IsInvokedByPlatform, but only when the new top's args or payload
        /// are null.
        /// </summary>
        public void OnPlatformNavigationPopped(object sender, EventArgs e)
        {
            HandleOnNavigatedFrom();
            HandleRemoveCurrentNavigationItemAsItIsNavigatedFrom();

            var maybeNavItem = GetCurrentNavigationStackItemMaybe();
            if (!maybeNavItem)
            {
                return;
            }

            var navItem = maybeNavItem.Object;
            // Navigate clears the current top's payload after delivering it and NavigateModal does
            // not, so returning to an item that still holds a payload skips this notification.
            if (navItem.NavigationArg == null || navItem.NavigationArg.Payload == null)
            {
                NotifNewItemOnTopOfStackAboutNavigateTo();
            }
        }

        private void HandleRemoveCurrentNavigationItemAsItIsNavigatedFrom()
        {
            RemoveLastNavigationItemFromNavigationStack();

            // adjust the stack
            var hasElementsOnElementNavigatedToWhileTopStack =
                _elementsNavigatedToWhileModalElementOnTop.Any();

            var maybeCurrentNavidationItemAfterModuleRemoved = GetCurrentNavigationStackItemMaybe();
            var isNavigationStackModalElementOnTop = maybeCurrentNavidationItemAfterModuleRemoved.IsValid
                                                     && maybeCurrentNavidationItemAfterModuleRemoved.Object.NavigationArg != null && maybeCurrentNavidationItemAfterModuleRemoved.Object.NavigationArg.IsNavigationModeModal();

            // Example: NavigationStack is [A, M], M was reached modally and B is parked. Removing
            // M leaves A on top, and A's args are not modal, so B comes back and the stack becomes
            // [A, B]. A top with null args counts as not modal; if the new top were still modal, B
            // would stay parked.
            if (hasElementsOnElementNavigatedToWhileTopStack && !isNavigationStackModalElementOnTop)
            {
                var element = _elementsNavigatedToWhileModalElementOnTop.Pop();
                NavigationStack.AddLast(element);
            }
        }

        private void NotifNewItemOnTopOfStackAboutNavigateTo()
        {
            if (!NavigationStack.Any())
            {
                return;
            }

            var maybeCurrentNavigationItem = GetCurrentNavigationStackItemMaybe();
            if (!maybeCurrentNavigationItem)
            {
                return;
            }

            var viewModel = maybeCurrentNavigationItem.Object.ViewModel;

            // The view model receives new empty args, not the ones it was first reached with;
            // IsInvokedByPlatform marks the call as coming from a platform pop.
            var baseNavigationColelctionItem = MakeSureNavigationArgIsValid(null);
            baseNavigationColelctionItem.IsInvokedByPlatform = true;
            HandleOnNavigateTo(viewModel, baseNavigationColelctionItem);
        }

        /// <summary>
        /// Resolves the page through the mapping service, applies toolbar and wrapping settings,
        /// then pushes it; a view model without a mapping gets default(TPage) here.
        /// </summary>
        private void HandleNavigateOnPlatform(TViewModel viewModel, BaseNavigationArgs navigationArgs)
        {
            var pageToNavigateTo =
                _resolveViewForViewModelService.CreateForViewModel<TPage, TViewModel>(viewModel);
            pageToNavigateTo = ProcessNavigationArgs(navigationArgs, pageToNavigateTo);
            PageToNavigated = pageToNavigateTo;
            NavigateOnPlatform((TPage) pageToNavigateTo, viewModel);
        }

        private object ProcessNavigationArgs(BaseNavigationArgs navigationArgs, object pageToNavigateTo)
        {
            if (navigationArgs == null)
            {
                return pageToNavigateTo;
            }

            // The toolbar is applied to the page itself before any wrapping, so it belongs to the
            // inner page rather than to the navigation root.
            NavigationOnPlatform.ProcessToolbarItemForPage(navigationArgs.ToolbarItem, (TPage) pageToNavigateTo);

            // Navigator wraps the page in a platform navigation root, and that root is what gets
            // pushed and stored in PageToNavigated; None and any other value push the page as is.
            switch (navigationArgs.NavigationFeature)
            {
                case (NavigationFeature.None):
                    break;
                case (NavigationFeature.Navigator):
                    pageToNavigateTo = NavigationOnPlatform.WrapPageInNavigationRoot((TPage) pageToNavigateTo);
                    break;
            }

            return pageToNavigateTo;
        }

        private static void HandleOnNavigateTo(TViewModel viewModel, BaseNavigationArgs navigateArg)
        {
            var navigateableViewModel = viewModel as INavigateable;
            if (navigateableViewModel == null)
            {
                return;
            }

            navigateableViewModel.NavigatedTo(navigateArg);
        }

        /// <summary>
        /// Clears the payload on whatever item is last on NavigationStack. When the new item was
        /// parked on the side stack, that is the modal item below it, not the new one.
        /// </summary>
        private void ResetNavigationArgAfterNavigateableViewModelProcessedIt()
        {
            var maybeCurrentNavigationItem = GetCurrentNavigationStackItemMaybe();
            if (!maybeCurrentNavigationItem)
            {
                return;
            }

            var navigationItem = maybeCurrentNavigationItem.Object.NavigationArg;
            if (navigationItem == null)
            {
                return;
            }

            navigationItem.Payload = null;
        }

        /// <summary>
        /// Records the first view model with empty args without pushing a page, calling NavigatedTo
        /// or raising OnCurrentViewModelChanged.
        /// </summary>
        public void SetInitialViewModel(TViewModel viewModel)
        {
            HandleNavigationItemFromViewModel(viewModel, MakeSureNavigationArgIsValid(null));
        }

        public void Navigate<TViewModelToNavigateTo>() where TViewModelToNavigateTo : class, TViewModel
        {
            var instanceOfViewModelToNavigateTo =
                GetCurrentLocator().CreateInstance<TViewModelToNavigateTo>();
            Navigate(instanceOfViewModelToNavigateTo);
        }

        /// <summary>
        /// Overriding this changes where Navigate&lt;T&gt;() gets its view-model instances.
        /// </summary>
        public virtual IBasicLocator GetCurrentLocator()
        {
            return BasicLocator.CurrentBasic;
        }


        public virtual void Navigate(TViewModel viewModel)
        {
            Navigate(viewModel, null);
        }


        /// <summary>
        /// The order of steps matters. The page is pushed before the item is recorded. The arg is
        /// forced to NavigationMode.Normal, overwriting any mode the caller set, before
        /// AddToNavigationStack reads it to decide on parking. NavigatedTo sees the payload before
        /// it is cleared, and the changed event fires last with the new top.
        /// </summary>
        public void Navigate(TViewModel viewModel, BaseNavigationArgs navigationArg)
        {
            // Receives the caller's args, possibly null, in which case no toolbar or wrapping is
            // applied.
            HandleNavigateOnPlatform(viewModel, navigationArg);

            navigationArg = MakeSureNavigationArgIsValid(navigationArg);
            navigationArg.NavigationMode = NavigationMode.Normal;
            HandleNavigationItemFromViewModel(viewModel, navigationArg);
            HandleRemovePreviousPageFromNavigationStackIfNecessary(navigationArg);
            HandleOnNavigateTo(viewModel, navigationArg);

            ResetNavigationArgAfterNavigateableViewModelProcessedIt();

            NotifyCurrentViewModelChanged();
        }

        private static BaseNavigationArgs MakeSureNavigationArgIsValid(BaseNavigationArgs navigationArg)
        {
            if (navigationArg == null)
            {
                navigationArg = new BaseNavigationArgsBuilder().BuildBase();
            }

            return navigationArg;
        }

        private void HandleNavigationItemFromViewModel(TViewModel viewModel, BaseNavigationArgs navigationArg)
        {
            var navigationItem = new NavigationItemBuilder<TViewModel>()
                                .WithViewModel(viewModel)
                                .WithNavigationArg(navigationArg)
                                .Build();
            AddToNavigationStack(navigationItem);
        }

        /// <summary>
        /// Items added this way have null args. They always go onto NavigationStack, and
        /// GetNavigationModeUsedToNavigateToCurrentViewModel logs an error while one of them is on
        /// top.
        /// </summary>
        public void AddToNavigationStack(TViewModel viewModel)
        {
            var navigationItem = new NavigationItemBuilder<TViewModel>()
                                .WithViewModel(viewModel)
                                .Build();

            AddToNavigationStack(navigationItem);
        }

        /// <summary>
        /// Parks the item on the side stack only when the current top was reached modally and the
        /// new item has args that are not modal; an unknown current mode counts as not modal.
        /// </summary>
        public void AddToNavigationStack(NavigationItem<TViewModel> navigationItem)
        {
            var maybeNavigationMode = GetNavigationModeUsedToNavigateToCurrentViewModel();

            var isCurrentNavigationStackElementAModal = maybeNavigationMode.IsValid && maybeNavigationMode.Object
                                                            == NavigationMode.Modal;
            var shouldAddToAdditionalModalNavigationStack = navigationItem.NavigationArg != null
                                                            && !navigationItem.NavigationArg.IsNavigationModeModal();

            if (isCurrentNavigationStackElementAModal && shouldAddToAdditionalModalNavigationStack)
            {
                _elementsNavigatedToWhileModalElementOnTop.Push(navigationItem);
            }
            else
            {
                NavigationStack.AddLast(navigationItem);
            }
        }

        public void NavigateModal(TViewModel viewModel)
        {
            NavigateModal(viewModel, null);
        }

        /// <summary>
        /// Forces the mode to Modal. Unlike Navigate, it neither clears the payload afterwards nor
        /// raises OnCurrentViewModelChanged.
        /// </summary>
        public void NavigateModal(TViewModel viewModel, BaseNavigationArgs navigateArg)
        {
            HandleNavigateModal(viewModel, navigateArg);

            navigateArg = MakeSureNavigationArgIsValid(navigateArg);
            navigateArg.NavigationMode = NavigationMode.Modal;
            HandleNavigationItemFromViewModel(viewModel, navigateArg);
            HandleRemovePreviousPageFromNavigationStackIfNecessary(navigateArg);
            HandleOnNavigateTo(viewModel, navigateArg);
        }

        /// <summary>
        /// Runs after the new item is recorded. The platform removal below does not depend on the
        /// main-stack check: it runs whenever the flag is set and NavigationStack is not empty,
        /// even when the new item was parked.
        /// </summary>
        public virtual void HandleRemovePreviousPageFromNavigationStackIfNecessary(BaseNavigationArgs navigateArg)
        {
            if (!navigateArg.RemovePreviousPageFromNavigationStack || !NavigationStack.Any())
            {
                return;
            }

            // Removes the second-to-last item, the page before the one just added, only when the
            // new item is on the main stack and has an item below it.
            if (NavigationStack.Count > 1 && ReferenceEquals(NavigationStack.Last().NavigationArg, navigateArg))
            {
                NavigationStack.Remove(NavigationStack.ElementAt(NavigationStack.Count - 2));
            }
            // Looks up the current navigation page through the global locator, not through the
            // injected services. Example: a platform stack [Root, P1, P2] loses P1, while [Root,
            // P1] keeps both pages because the count must exceed two.
            var currentNavPage = BasicLocator.CurrentBasic.Resolve<IPlatformNavigationProvider>().GetCurrentNavigationPage();
            var navigation = currentNavPage.Navigation;

            if (navigation.NavigationStack.Count > 2)
            {
                navigation.RemovePage(navigation.NavigationStack[navigation.NavigationStack.Count - 2]);
            }
        }

        private void HandleNavigateModal(TViewModel viewModel, BaseNavigationArgs navigateArgs)
        {
            var page = _resolveViewForViewModelService.CreateForViewModel<TPage, TViewModel>(viewModel);
            page = ProcessNavigationArgs(navigateArgs, page);
            NavigateOnPlatform((TPage) page, viewModel, true);
        }

        /// <summary>
        /// Binds the view model to the page first, then starts platform navigation without awaiting
        /// it, so callers go on to update NavigationStack before the push completes.
        /// </summary>
        public virtual void NavigateOnPlatform(TPage page, TViewModel vm, bool modal = false)
        {
            NavigationOnPlatform.ProcessBindingContext(page, vm);
            if (modal)
            {
                NavigationOnPlatform.NavigateModalAsync(page);
            }
            else
            {
                NavigationOnPlatform.NavigateAsync(page);
            }
        }

        /// <summary>
        /// Does not itself remove the top item; the removal happens when OnPlatformNavigationPopped
        /// handles a pop event raised by the provider. The changed event here reports whatever is
        /// last on NavigationStack at that moment.
        /// </summary>
        public virtual async Task BackAsync()
        {
            HandleOnNavigatedFrom();
            await NavigationOnPlatform.Back();
            NotifyCurrentViewModelChanged();
        }

        private void NotifyCurrentViewModelChanged()
        {
            var maybeHasViewModel = GetCurrentViewModelMaybe();
            if (!maybeHasViewModel)
            {
                return;
            }

            OnNotifyCurrentViewModelChanged(maybeHasViewModel.Object);
        }

        /// <summary>
        /// After going back, hands the given args to the new top's NavigatedTo and raises
        /// OnCurrentViewModelChanged again, so handlers can receive it twice per call.
        /// </summary>
        public virtual async Task BackAsync(BaseNavigationArgs args)
        {
            await BackAsync();
            HandleNavigateToAfterNavigatingBack(args);
            NotifyCurrentViewModelChanged();
        }

        private void HandleNavigateToAfterNavigatingBack(BaseNavigationArgs args)
        {
            var maybeCurrentNavigationItem = GetCurrentNavigationStackItemMaybe();
            if (!maybeCurrentNavigationItem)
            {
                return;
            }

            HandleOnNavigateTo(maybeCurrentNavigationItem.Object.ViewModel, args);
        }

        private Maybe<NavigationItem<TViewModel>> GetCurrentNavigationStackItemMaybe()
        {
            if (!NavigationStack.Any())
            {
                return new MaybeBuilder<NavigationItem<TViewModel>>().Build();
            }

            var last = NavigationStack.Last();
            return new MaybeBuilder<NavigationItem<TViewModel>>()
                  .WithIsValid(true)
                  .WithWrappedObject(last)
                  .Build();
        }

        public Maybe<TViewModel> GetCurrentViewModelMaybe()
        {
            if (!NavigationStack.Any())
            {
                return new MaybeBuilder<TViewModel>().Build();
            }

            var last = NavigationStack.Last();
            return new MaybeBuilder<TViewModel>().WithIsValid(true).WithWrappedObject(last.ViewModel).Build();
        }

        public Maybe<NavigationMode> GetNavigationModeUsedToNavigateToCurrentViewModel()
        {
            // Invalid when the stack is empty or when the top item has null args; the second case
            // is also logged as an error.
            var maybeNavigationItem = GetCurrentNavigationStackItemMaybe();
            if (!maybeNavigationItem)
            {
                return new MaybeBuilder<NavigationMode>().Build();
            }

            var navigationArg = maybeNavigationItem.Object.NavigationArg;
            if (navigationArg == null)
            {
                Log.Error("Cannot resolve navigation mode as NavigationArgs are not set, but have to be");
                return new MaybeBuilder<NavigationMode>().Build();
            }

            var result = navigationArg.NavigationMode;
            return new MaybeBuilder<NavigationMode>().WithIsValid(true).WithWrappedObject(result).Build();
        }

        private void HandleOnNavigatedFrom()
        {
            if (!NavigationStack.Any())
            {
                return;
            }

            var navigateOutUi = NavigationStack.Last().ViewModel as INavigateable;
            if (navigateOutUi == null)
            {
                return;
            }

            navigateOutUi.NavigateFrom(null);
        }

        private void OnNotifyCurrentViewModelChanged(TViewModel viewModel)
        {
            if (OnCurrentViewModelChanged == null)
            {
                return;
            }

            OnCurrentViewModelChanged(this, viewModel);
        }

        private void RemoveLastNavigationItemFromNavigationStack()
        {
            if (!NavigationStack.Any())
            {
                return;
            }

            NavigationStack.RemoveLast();
        }

        /// <summary>
        /// Removes the top item before the platform pops the modal page, restoring a parked item if
        /// the new top is not modal; NavigateFrom is not called on the removed view model.
        /// </summary>
        public virtual async Task BackModal()
        {
            HandleRemoveCurrentNavigationItemAsItIsNavigatedFrom();
            await NavigationOnPlatform.BackModal();
            NotifyCurrentViewModelChanged();
        }

        public virtual async Task BackModal(BaseNavigationArgs args)
        {
            await BackModal();
            HandleNavigateToAfterNavigatingBack(args);
            NotifyCurrentViewModelChanged();
        }
    }
}
