// Part of the host stand-in: Android's alert dialogs and action sheets for Forms' DisplayAlert and
// DisplayActionSheet, shown above the current page until a button is tapped.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class HostDialogs
    {
        private readonly List<object> _open = new List<object>();

        public HostDialogs()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _open.Add(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => _open.Add(args));
        }

        public bool IsOpen => _open.Count > 0;

        public void Clear() => _open.Clear();

        public string Render()
        {
            var text = new StringBuilder();
            switch (_open.Last())
            {
                case AlertArguments alert:
                    text.AppendLine("== alert: " + alert.Title + " ==");
                    text.AppendLine(alert.Message);
                    foreach (var button in new[] { alert.Accept, alert.Cancel }.Where(b => b != null))
                    {
                        text.AppendLine("[" + button + "]");
                    }
                    break;
                case ActionSheetArguments sheet:
                    text.AppendLine("== choose: " + sheet.Title + " ==");
                    foreach (var button in Buttons(sheet))
                    {
                        text.AppendLine("[" + button + "]");
                    }
                    break;
            }
            return text.ToString().TrimEnd();
        }

        /// <summary>Answers the top dialog with the tapped button; false when no such button.</summary>
        public bool Tap(string button)
        {
            switch (_open.Last())
            {
                case AlertArguments alert when button == alert.Accept || button == alert.Cancel:
                    _open.RemoveAt(_open.Count - 1);
                    alert.SetResult(button == alert.Accept && alert.Accept != null);
                    return true;
                case ActionSheetArguments sheet when Buttons(sheet).Contains(button):
                    _open.RemoveAt(_open.Count - 1);
                    sheet.SetResult(button);
                    return true;
                default:
                    return false;
            }
        }

        public void Dismiss()
        {
            switch (_open.Last())
            {
                case AlertArguments alert:
                    _open.RemoveAt(_open.Count - 1);
                    alert.SetResult(false);
                    break;
                case ActionSheetArguments sheet:
                    _open.RemoveAt(_open.Count - 1);
                    sheet.SetResult(sheet.Cancel);
                    break;
            }
        }

        private static IEnumerable<string> Buttons(ActionSheetArguments sheet) =>
            (sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null);
    }
}
