/*
 * Fluent builder for BaseNavigationArgs. Each With method stores one setting on this builder and
 * returns the builder for chaining, and BuildBase copies the current settings into a new args
 * object. Settings that are never given keep their default values, which is how NavigationService
 * creates an empty args object.
 */
namespace Foundation.Core.Ui.Navigation.Builder
{
    public class BaseNavigationArgsBuilder
    {
        protected NavigationMode _navigationMode;
        protected object _payload;
        protected NavigationFeature _navigationFeature;
        protected ToolbarArgs _toolbarItem;

        /// <summary>
        /// May be called more than once; each call yields a separate args object, but they all
        /// share the same payload and toolbar references.
        /// </summary>
        public BaseNavigationArgs BuildBase()
        {
            return new BaseNavigationArgs
            {
                Payload = _payload,
                NavigationMode = _navigationMode,
                NavigationFeature = _navigationFeature,
                ToolbarItem = _toolbarItem
            };
        }

        public BaseNavigationArgsBuilder WithNavigationMode(NavigationMode navigationMode)
        {
            _navigationMode = navigationMode;
            return this;
        }

        public BaseNavigationArgsBuilder WithPayload(object payload)
        {
            _payload = payload;
            return this;
        }

        public BaseNavigationArgsBuilder WithNavigationFeature(NavigationFeature navigationFeature)
        {
            _navigationFeature = navigationFeature;
            return this;
        }

        public BaseNavigationArgsBuilder WithToolbar(ToolbarArgs toolbarItem)
        {
            _toolbarItem = toolbarItem;
            return this;
        }
    }
}
