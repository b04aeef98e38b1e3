/*
 * Collects a header's image source and title through chained With calls that return the same
 * builder. Build then creates a new header view model from the current values.
 */
namespace FoundationUI.Core.Notifications
{
    public class PopupHeaderViewModelBuilder
    {
        private string _headerImageSource;
        private string _title;

        /// <summary>
        /// Fields that were never set reach the view model as null.
        /// </summary>
        public PopupHeaderViewModel Build()
        {
            return
                new PopupHeaderViewModel()
                    {
                        HeaderImageSource = _headerImageSource,
                        Title = _title
                    };
        }
        
        public PopupHeaderViewModelBuilder WithHeaderImageSource(string headerImageSource) {
            _headerImageSource = headerImageSource;
            return this;
        }

        public PopupHeaderViewModelBuilder WithTitle(string title) {
            _title = title;
            return this;
        }
    }
}
