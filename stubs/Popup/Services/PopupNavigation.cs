// Stand-in for Rg.Plugins.Popup's PopupNavigation (package not served): keeps the stack of open
// popups; a pushed popup joins the application's element tree so its bindings and resources work.
// Animations are not played (the animate flags are accepted and ignored).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        private static IPopupNavigation _instance;

        public static IPopupNavigation Instance => _instance ?? (_instance = new PopupNavigationImplementation());
    }

    internal class PopupNavigationImplementation : IPopupNavigation
    {
        private readonly List<PopupPage> _popupStack = new List<PopupPage>();
        private readonly object _lock = new object();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get
            {
                lock (_lock)
                {
                    return _popupStack.ToList();
                }
            }
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            lock (_lock)
            {
                if (_popupStack.Contains(page))
                {
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                }

                _popupStack.Add(page);
            }

            if (page.Parent == null && Application.Current != null)
            {
                page.Parent = Application.Current;
            }

            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (_lock)
            {
                if (_popupStack.Count == 0)
                {
                    throw new IndexOutOfRangeException("There is not page in PopupStack");
                }

                page = _popupStack[_popupStack.Count - 1];
            }

            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            if (PopupStack.Count == 0)
            {
                throw new IndexOutOfRangeException("There is not page in PopupStack");
            }

            while (PopupStack.Count > 0)
            {
                await PopAsync(animate);
            }
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            lock (_lock)
            {
                if (!_popupStack.Remove(page))
                {
                    throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
                }
            }

            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
