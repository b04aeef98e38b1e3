/*
 * Describes one drawer menu entry: its title and key, text colour, icons, badge text and colours,
 * and the view model it opens. Most properties raise change notifications through SetValue.
 * IsSelected also swaps IconSource between the selected and unselected image sources, and the
 * drawer view model toggles IsSelected on selection.
 */
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterPageItem : PropertyChangedHandlerBase
    {
        private string _titleKey = string.Empty;
        private string _title = string.Empty;
        private string _textColor = string.Empty;
        private string _automationId;
        private string _iconSource;
        private string _BadgeText = string.Empty;
        private Color _badgeBackgroundColor = Color.White;
        private Color _badgeForegroundColor = Color.FromHex("#FFD60925");
        private bool _isSelected;

        public string TitleKey
        {
            get => _titleKey;
            set => SetValue(ref _titleKey, value);
        }

        public string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }

        public string TextColor
        {
            get => _textColor;
            set => SetValue(ref _textColor, value);
        }

        /// <summary>
        /// Auto-property with no notification; MainDrawerPageViewModel resolves it to the detail
        /// page and, if it is INavigateable, calls its navigation hooks.
        /// </summary>
        public PropertyChangedHandlerBase ViewModel { get; set; }

        public string AutomationId
        {
            get => _automationId;
            set => SetValue(ref _automationId, value);
        }

        public string IconSource
        {
            get => _iconSource;
            set => SetValue(ref _iconSource, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The icon swaps only when SetValue returns true.
                if (SetValue(ref _isSelected, value))
                {
                    HandleSelectedChanged();
                }
            }
        }

        private void HandleSelectedChanged()
        {
            // Reads the source properties at call time, so a later change to SelectedIconSource
            // takes effect at the next selection change.
            IconSource = IsSelected ? SelectedIconSource : UnselectedIconSource;
        }

        public string UnselectedIconSource { get; set; }

        public string SelectedIconSource { get; set; }

        public string BadgeText
        {
            get => _BadgeText;
            set => SetValue(ref _BadgeText, value);
        }


        /// <summary>
        /// Computed on each read: a BadgeText of "2" gives true, and an empty or null BadgeText
        /// gives false.
        /// </summary>
        public bool BadgeVisible
        {
            get
            {
                if (BadgeText != null)
                    return BadgeText.Length > 0;
                return false;
            }
        }


        public Color BadgeBackgroundColor
        {
            get => _badgeBackgroundColor;
            set => SetValue(ref _badgeBackgroundColor, value);
        }

        public Color BadgeForegroundColor
        {
            get => _badgeForegroundColor;
            set => SetValue(ref _badgeForegroundColor, value);
        }


        public MasterPageItem(PropertyChangedHandlerBase viewModel, string imageSource, string selectedImageSource, string itemTitle)
        {
            ViewModel = viewModel;
            // A new item is unselected, so its icon starts as the unselected image; IconSource is
            // set directly because IsSelected is still false and triggers no swap.
            IconSource = imageSource;
            UnselectedIconSource = imageSource;

            SelectedIconSource = selectedImageSource;
            Title = itemTitle;
            TextColor = "#FFFFFF";
        }
    }
}
