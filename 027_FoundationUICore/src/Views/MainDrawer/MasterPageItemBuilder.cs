/*
 * Collects the values for a MasterPageItem through chained With calls, each of which stores one
 * value and returns the same builder; Build then creates the item from them. Unset values stay
 * null, except TitleKey and BadgeText, which default to empty strings.
 */
using Foundation.Core.Ui.MVVM;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterPageItemBuilder
    {
        private PropertyChangedHandlerBase _viewModel;
        private string _imageSource;
        private string _selectedItemImageSource;
        private string _itemTitle;
        private string _titleKey = string.Empty;
        private string _automationId;
        private string _badgeText = string.Empty;

        /// <summary>
        /// Each call creates a new item from the current values, so one builder can produce several
        /// items; a later With call overrides an earlier one.
        /// </summary>
        public MasterPageItem Build()
        {
            // AutomationId, BadgeText and TitleKey are applied through property setters after the
            // constructor has set the view model, icons and title.
            return new MasterPageItem(_viewModel, _imageSource, _selectedItemImageSource, _itemTitle)
            {
                AutomationId = _automationId,
                BadgeText = _badgeText,
                TitleKey = _titleKey,
            };
        }

        public MasterPageItemBuilder WithAutomationId(string automationId)
        {
            _automationId = automationId;
            return this;
        }

        public MasterPageItemBuilder WithViewModel(PropertyChangedHandlerBase viewModel)
        {
            _viewModel = viewModel;
            return this;
        }

        public MasterPageItemBuilder WithImageSource(string imageSource)
        {
            _imageSource = imageSource;
            return this;
        }

        public MasterPageItemBuilder WithSelectedImageSource(string selectedItemImageSource)
        {
            _selectedItemImageSource = selectedItemImageSource;
            return this;
        }

        public MasterPageItemBuilder WithTitle(string itemTitle)
        {
            _itemTitle = itemTitle;
            return this;
        }

        public MasterPageItemBuilder WithBadgeText(string badgeText)
        {
            _badgeText = badgeText;
            return this;
        }

        public MasterPageItemBuilder WithTitleKey(string titleKey)
        {
            _titleKey = titleKey;
            return this;
        }
    }
}
