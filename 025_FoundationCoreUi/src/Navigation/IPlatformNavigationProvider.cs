using Xamarin.Forms;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Holds the navigation root that navigation pushes into.
    /// </summary>
    public interface IPlatformNavigationProvider
    {
        void SetCurrentNavigation(Page pageToBeWrappedByNavigationPage);

        void SetCurrentNavigation(object navigationPage);

        void SetCurrentNavigation(NavigationPage navigationPage);

        NavigationPage GetCurrentNavigationPage();
    }
}
