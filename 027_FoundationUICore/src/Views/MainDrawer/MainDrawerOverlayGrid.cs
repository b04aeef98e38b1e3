using Xamarin.Forms;

namespace FoundationUI.Core.Views.MainDrawer
{
    /// <summary>
    /// Content grid of a drawer section page: child 0 is the page's own content, child 1 a
    /// ContentView that hosts the toolbar overlay.
    /// </summary>
    public class MainDrawerOverlayGrid : Grid
    {
    }
}
