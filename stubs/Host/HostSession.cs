// Stand-in for the phone around the app: starts MainActivity as Android would, shows the current page
// as text and plays the user's taps and typing, and the phone's network and Bluetooth switches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Rg.Plugins.Popup.Services;
using SimulatedHearingAids;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostSession
    {
        private static MainLoop _loop;
        private static HostDialogs _dialogs;
        private static Page _shown;

        public HearingApp.Droid.MainActivity Activity { get; private set; }

        /// <summary>Plays Android: platform services, the activity, OnCreate. Once per process.</summary>
        public static HostSession Start(string dataFolder = null)
        {
            if (_loop == null)
            {
                _loop = new MainLoop();
                Device.PlatformServices = new HostPlatform(_loop);
                DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
                _dialogs = new HostDialogs();
            }
            _loop.Attach();
            _dialogs.Clear();
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAllAsync(false);
            }
            if (dataFolder != null)
            {
                Android.App.Application.DataFolder = dataFolder;
            }
            // The app's data folder exists on a phone from the install on.
            System.IO.Directory.CreateDirectory(Android.App.Application.DataFolder);
            var session = new HostSession { Activity = new HearingApp.Droid.MainActivity() };
            session.Activity.PerformCreate(null);
            // Android starts the activity after creating it; Forms hears of it as the app's start.
            Application.Current.SendStart();
            _shown = null;
            _loop.RunUntilIdle();
            SyncAppearing();
            return session;
        }

        public static Page CurrentPage()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            return popups.Count > 0 ? popups[popups.Count - 1] : ScreenPage();
        }

        /// <summary>The page on screen below any popups.</summary>
        private static Page ScreenPage()
        {
            var page = Application.Current?.MainPage;
            if (page == null)
            {
                return null;
            }
            var modal = page.Navigation.ModalStack;
            if (modal.Count > 0)
            {
                page = modal[modal.Count - 1];
            }
            return Inner(page);
        }

        private static Page Inner(Page page)
        {
            switch (page)
            {
                case MasterDetailPage drawer when drawer.Detail != null:
                    return Inner(drawer.Detail);
                case NavigationPage navigation when navigation.CurrentPage != null:
                    return Inner(navigation.CurrentPage);
                case TabbedPage tabs when tabs.CurrentPage != null:
                    return Inner(tabs.CurrentPage);
                default:
                    return page;
            }
        }

        /// <summary>Runs one command line; returns what the screen shows afterwards (or an error line).</summary>
        public string Run(string line)
        {
            var parts = (line ?? string.Empty).Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return string.Empty;
            }
            string error = null;
            try
            {
                switch (parts[0])
                {
                    case "show":
                        break;
                    case "tap":
                        error = Tap(string.Join(" ", parts.Skip(1)));
                        break;
                    case "enter":
                        error = parts.Length < 2 ? "enter <AutomationId> <text>" : Enter(parts[1], parts.Length > 2 ? parts[2] : string.Empty);
                        break;
                    case "select":
                        error = parts.Length < 3 ? "select <AutomationId> <item>" : Select(parts[1], parts[2]);
                        break;
                    case "back":
                        Back();
                        break;
                    case "network":
                        error = Switch(parts, on => Connectivity.SetConnected(on), "network on|off");
                        break;
                    case "bluetooth":
                        error = Switch(parts, Bluetooth, "bluetooth on|off");
                        break;
                    case "aid":
                        var aid = SimulatedBleRadio.Devices.FirstOrDefault(d => (d.IsLeft ? "left" : "right") == parts.ElementAtOrDefault(1));
                        error = aid == null ? "aid left|right on|off" : Switch(parts.Skip(1).ToArray(), on => InRange(aid, on), "aid left|right on|off");
                        break;
                    default:
                        error = "unknown command: " + parts[0];
                        break;
                }
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            _loop.RunUntilIdle();
            SyncAppearing();
            var screen = _dialogs.IsOpen ? _dialogs.Render() : PageText.Render(CurrentPage());
            return error == null ? screen : "! " + error + Environment.NewLine + screen;
        }

        public static void Pump() => _loop?.RunUntilIdle();

        private static Android.Net.ConnectivityManager Connectivity =>
            (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);

        private static string Switch(string[] parts, Action<bool> set, string usage)
        {
            var value = parts.ElementAtOrDefault(1);
            if (value != "on" && value != "off")
            {
                return usage;
            }
            set(value == "on");
            return null;
        }

        /// <summary>The phone's Bluetooth switched by the user: off drops every link, as on a phone.</summary>
        private static void Bluetooth(bool on)
        {
            SimulatedBleRadio.BluetoothOn = on;
            if (!on)
            {
                SimulatedBleRadio.Devices.ToList().ForEach(aid => aid.Disconnect());
            }
        }

        /// <summary>One aid goes out of reach (stops advertising, its link drops) or comes back.</summary>
        private static void InRange(SimulatedBleDevice aid, bool on)
        {
            aid.IsPoweredOn = on;
            if (!on)
            {
                aid.Disconnect();
            }
        }

        /// <summary>As Android's platform does: the page that comes on screen appears, the one it covers disappears.</summary>
        private static void SyncAppearing()
        {
            var page = ScreenPage();
            // The platform has drawn what is on screen: alerts and action sheets go out from then on.
            for (Element element = page; element is VisualElement visual; element = element.Parent)
            {
                visual.IsPlatformEnabled = true;
            }
            if (page == _shown)
            {
                return;
            }
            ((IPageController)_shown)?.SendDisappearing();
            _shown = page;
            ((IPageController)page)?.SendAppearing();
            _loop.RunUntilIdle();
        }

        private static string Tap(string target)
        {
            if (_dialogs.IsOpen)
            {
                return _dialogs.Tap(target) ? null : "no button " + target + " in the dialog";
            }
            var numbered = Numbered(target);
            if (numbered != null)
            {
                return Press(numbered) ? null : "nothing to tap: " + target;
            }
            var drawer = Application.Current.MainPage as MasterDetailPage;
            var menu = drawer?.Master == null ? Enumerable.Empty<Element>() : PageText.Visible(drawer.Master);
            foreach (var element in PageText.Visible(CurrentPage()).Concat(menu))
            {
                if (PageText.Matches(element, target) && Press(element))
                {
                    return null;
                }
            }
            foreach (var list in PageText.Visible(CurrentPage()).OfType<ListView>())
            {
                var item = PageText.Items(list).FirstOrDefault(i => PageText.ItemText(list, i).Contains(target));
                if (item != null)
                {
                    list.NotifyRowTapped(0, PageText.Items(list).IndexOf(item), null);
                    TapItemGestures(list, item, target);
                    return null;
                }
            }
            foreach (var items in PageText.Visible(CurrentPage()).OfType<SelectableItemsView>())
            {
                var item = PageText.Items(items).FirstOrDefault(i => PageText.ItemText(items, i).Contains(target));
                if (item != null)
                {
                    if (!TapItemGestures(items, item, target))
                    {
                        items.SelectedItem = item;
                    }
                    return null;
                }
            }
            foreach (var layout in PageText.Visible(CurrentPage()).OfType<Layout<View>>().Where(l => BindableLayout.GetItemsSource(l) != null))
            {
                var child = layout.Children.FirstOrDefault(c => PageText.Render(c).Contains(target));
                if (child != null && TapGestures(child))
                {
                    return null;
                }
            }
            return "nothing to tap: " + target;
        }

        /// <summary>The control `show` printed as "@n" (its place among the page's visible elements).</summary>
        private static Element Numbered(string target) =>
            target.StartsWith("@") && int.TryParse(target.Substring(1), out var place) ? PageText.Visible(CurrentPage()).ElementAtOrDefault(place) : null;

        private static bool Press(Element element)
        {
            switch (element)
            {
                case Button button:
                    ((IButtonController)button).SendClicked();
                    return true;
                case ImageButton imageButton:
                    ((IButtonController)imageButton).SendClicked();
                    return true;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return true;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return true;
            }
            // As on Android, a tap goes to the nearest element that takes taps.
            for (var parent = element; parent != null && !(parent is Page); parent = parent.Parent)
            {
                if (parent is View view && TapGestures(view))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>An item's row as the list would draw it: its taps reach the item's view model, at the control the
        /// target names or else at the row's first element that takes taps.</summary>
        private static bool TapItemGestures(Element owner, object item, string target)
        {
            var row = PageText.ItemView(owner, item);
            var named = row == null ? null : PageText.Visible(row).FirstOrDefault(e => PageText.Matches(e, target) && PageText.Operated(e) != null);
            if (named != null)
            {
                return Press(named);
            }
            var tappable = row == null ? null : PageText.Visible(row).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            return tappable != null && TapGestures(tappable);
        }

        private static bool TapGestures(View view)
        {
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            foreach (var tap in taps)
            {
                tap.SendTapped(view);
            }
            return taps.Count > 0;
        }

        private static string Enter(string id, string text)
        {
            var input = Numbered(id) as InputView ?? PageText.Visible(CurrentPage()).OfType<InputView>().FirstOrDefault(e => e.AutomationId == id);
            if (input == null)
            {
                return "no entry: " + id;
            }
            input.Text = text;
            (input as Entry)?.SendCompleted();
            return null;
        }

        private static string Select(string id, string value)
        {
            var element = Numbered(id) ?? PageText.Visible(CurrentPage()).FirstOrDefault(e => e.AutomationId == id);
            switch (element)
            {
                case Picker picker:
                    var names = PageText.PickerItems(picker);
                    var index = names.FindIndex(n => n == value);
                    if (index < 0)
                    {
                        return "no item " + value + " in " + id;
                    }
                    picker.SelectedIndex = index;
                    return null;
                case ListView list:
                    list.SelectedItem = PageText.Items(list).FirstOrDefault(i => PageText.ItemText(list, i).Contains(value));
                    return null;
                case SelectableItemsView items:
                    items.SelectedItem = PageText.Items(items).FirstOrDefault(i => PageText.ItemText(items, i).Contains(value));
                    return null;
                default:
                    return "nothing to select: " + id;
            }
        }

        private static void Back()
        {
            if (_dialogs.IsOpen)
            {
                _dialogs.Dismiss();
                return;
            }
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAsync();
                return;
            }
            var main = Application.Current.MainPage;
            if (main.Navigation.ModalStack.Count > 0)
            {
                main.Navigation.PopModalAsync();
                return;
            }
            main.SendBackButtonPressed();
        }
    }
}
