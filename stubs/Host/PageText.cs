// Part of the host stand-in: writes a page as plain text, one visible control a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Host
{
    public static class PageText
    {
        public static string Render(Element root)
        {
            if (root == null)
            {
                return "(no page)";
            }
            var text = new StringBuilder();
            Dictionary<Element, int> numbers = null;
            if (root is Page page)
            {
                numbers = Unreached(root);
                text.AppendLine("== " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title) + " ==");
                if (Application.Current?.MainPage is MasterDetailPage drawer && drawer.Master != null && drawer.Detail != null && root != drawer.Master)
                {
                    foreach (var button in Visible(drawer.Master).OfType<Button>())
                    {
                        text.AppendLine("[menu] " + Describe(button));
                    }
                }
            }
            Write(root, text, 0, numbers);
            return text.ToString().TrimEnd();
        }

        private static void Write(Element element, StringBuilder text, int depth, Dictionary<Element, int> numbers = null)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            var line = Describe(element);
            if (line != null)
            {
                text.Append(' ', depth * 2).Append(line).AppendLine(numbers != null && numbers.TryGetValue(element, out var number) ? " @" + number : string.Empty);
            }
            if (element is ItemsView || element is ListView)
            {
                foreach (var item in Items(element))
                {
                    text.Append(' ', depth * 2 + 2).AppendLine("- " + ItemText(element, item));
                }
                return;
            }
            foreach (var child in Children(element))
            {
                Write(child, text, depth + (line == null ? 0 : 1), numbers);
            }
        }

        private static string Id(Element element) =>
            string.IsNullOrEmpty(element.AutomationId) ? string.Empty : " #" + element.AutomationId;

        private static string Describe(Element element)
        {
            switch (element)
            {
                case Label label:
                    var value = label.FormattedText != null ? label.FormattedText.ToString() : label.Text;
                    return string.IsNullOrWhiteSpace(value) ? null : value + Id(label);
                case Button button:
                    return "[" + button.Text + "]" + Id(button) + (button.IsEnabled ? string.Empty : " (disabled)");
                case ImageButton imageButton:
                    return "[image button]" + Id(imageButton);
                case Entry entry:
                    return "[entry" + Id(entry) + "] " + (string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")" : entry.Text);
                case Editor editor:
                    return "[editor" + Id(editor) + "] " + editor.Text;
                case SearchBar search:
                    return "[search" + Id(search) + "] " + search.Text;
                case Switch toggle:
                    return "[switch" + Id(toggle) + "] " + (toggle.IsToggled ? "on" : "off");
                case CheckBox check:
                    return "[check" + Id(check) + "] " + (check.IsChecked ? "on" : "off");
                case Picker picker:
                    return "[picker" + Id(picker) + "] " + picker.Title + ": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < PickerItems(picker).Count ? PickerItems(picker)[picker.SelectedIndex] : "-") + " {" + string.Join(", ", PickerItems(picker)) + "}";
                case Slider slider:
                    return "[slider" + Id(slider) + "] " + slider.Value;
                case ProgressBar progress:
                    return "[progress" + Id(progress) + "] " + progress.Progress;
                case ActivityIndicator busy:
                    return busy.IsRunning ? "[busy]" : null;
                case ListView list:
                    return "[list" + Id(list) + "]";
                case ItemsView items:
                    return "[list" + Id(items) + "]";
                case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() && !string.IsNullOrEmpty(view.AutomationId):
                    return "[tap" + Id(view) + "]";
                default:
                    return null;
            }
        }

        private static IEnumerable<Element> Children(Element element)
        {
            switch (element)
            {
                case ContentPage page:
                    return page.Content == null ? Enumerable.Empty<Element>() : new Element[] { page.Content };
                case ScrollView scroll:
                    return scroll.Content == null ? Enumerable.Empty<Element>() : new Element[] { scroll.Content };
                case ContentView content when content.Content != null:
                    return new Element[] { content.Content };
                default:
                    return ((IElementController)element).LogicalChildren.Where(c => !(c is Page));
            }
        }

        public static IEnumerable<Element> Visible(Element root)
        {
            if (root == null || root is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            yield return root;
            foreach (var child in Children(root))
            {
                foreach (var inner in Visible(child))
                {
                    yield return inner;
                }
            }
        }

        public static bool Matches(Element element, string target)
        {
            if (element.AutomationId == target)
            {
                return true;
            }
            switch (element)
            {
                case Button button: return button.Text == target;
                case Label label: return label.Text == target;
                default: return false;
            }
        }

        /// <summary>The element a tap, an entry or a choice on <paramref name="element"/> works on: the control itself, or
        /// (as on Android) the nearest element that takes taps; null when there is none.</summary>
        public static Element Operated(Element element)
        {
            if (element is Button || element is ImageButton || element is InputView || element is Switch || element is CheckBox
                || element is Picker || element is Slider)
            {
                return element;
            }
            for (var parent = element; parent != null && !(parent is Page); parent = parent.Parent)
            {
                if (parent is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    return parent;
                }
            }
            return null;
        }

        /// <summary>
        /// The printed controls that neither their AutomationId nor their text reaches (none, or an earlier control has it),
        /// each with its place among <see cref="Visible"/>: `show` prints it as "@n", and tap, enter and select take "@n".
        /// </summary>
        public static Dictionary<Element, int> Unreached(Element root)
        {
            var all = Visible(root).ToList();
            var first = new Dictionary<string, Element>();
            foreach (var element in all.Where(e => Operated(e) != null))
            {
                foreach (var key in new[] { element.AutomationId, (element as Button)?.Text, (element as Label)?.Text })
                {
                    if (!string.IsNullOrEmpty(key) && !first.ContainsKey(key) && Matches(element, key))
                    {
                        first[key] = Operated(element);
                    }
                }
            }
            var numbers = new Dictionary<Element, int>();
            for (var i = 0; i < all.Count; i++)
            {
                var operated = Operated(all[i]);
                if (operated != null && Describe(all[i]) != null && !first.ContainsValue(operated))
                {
                    numbers[all[i]] = i;
                }
            }
            return numbers;
        }

        public static List<object> Items(Element element)
        {
            var source = element is ListView list ? list.ItemsSource : element is ItemsView items ? items.ItemsSource : null;
            return source?.Cast<object>().ToList() ?? new List<object>();
        }

        public static View ItemView(Element owner, object item)
        {
            var template = owner is ListView list ? list.ItemTemplate : owner is ItemsView items ? items.ItemTemplate : null;
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(item, owner);
            }
            var content = template?.CreateContent();
            var view = content is ViewCell cell ? cell.View : content as View;
            if (view != null)
            {
                view.BindingContext = item;
            }
            return view;
        }

        public static string ItemText(Element owner, object item)
        {
            var template = owner is ListView list ? list.ItemTemplate : owner is ItemsView items ? items.ItemTemplate : null;
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(item, owner);
            }
            var content = template?.CreateContent();
            switch (content)
            {
                case TextCell textCell:
                    textCell.BindingContext = item;
                    return textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? string.Empty : " / " + textCell.Detail);
                case ViewCell viewCell:
                    viewCell.View.BindingContext = item;
                    return Flat(viewCell.View);
                case View view:
                    view.BindingContext = item;
                    return Flat(view);
                default:
                    return item?.ToString();
            }
        }

        private static string Flat(View view)
        {
            var text = new StringBuilder();
            Write(view, text, 0);
            return string.Join(" | ", text.ToString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
        }

        public static List<string> PickerItems(Picker picker)
        {
            if (picker.ItemsSource == null)
            {
                return picker.Items.ToList();
            }
            return picker.ItemsSource.Cast<object>()
                .Select(i => picker.ItemDisplayBinding == null ? i?.ToString() : Display(picker, i))
                .ToList();
        }

        private static string Display(Picker picker, object item)
        {
            var probe = new Label { BindingContext = item };
            probe.SetBinding(Label.TextProperty, picker.ItemDisplayBinding);
            return probe.Text;
        }
    }
}
