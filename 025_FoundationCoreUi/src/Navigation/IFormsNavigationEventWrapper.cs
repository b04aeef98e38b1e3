using Xamarin.Forms;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// Hooks the push and pop events of a NavigationPage.
    /// </summary>
    public interface IFormsNavigationEventWrapper
    {
        void SetupFromNavigationPage(NavigationPage navigationPage);
    }
}
