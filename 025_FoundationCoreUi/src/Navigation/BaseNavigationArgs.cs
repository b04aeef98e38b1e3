/*
 * Holds the options for one navigation request, such as mode, payload, feature and toolbar item.
 * IsNavigationModeModal is true only for the Modal mode.
 */
namespace Foundation.Core.Ui.Navigation
{
    public class BaseNavigationArgs
    {
        public NavigationMode NavigationMode { get; set; }

        public object Payload { get; set; }

        public bool IsInvokedByPlatform { get; set; }

        public NavigationFeature NavigationFeature { get; set; }

        public ToolbarArgs ToolbarItem { get; set; }

        public bool RemovePreviousPageFromNavigationStack { get; set; }

        public bool IsNavigationModeModal()
        {
            return NavigationMode.Equals(NavigationMode.Modal);
        }
    }
}
