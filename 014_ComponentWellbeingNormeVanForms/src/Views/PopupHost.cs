using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    /// <summary>
    /// Shows a popup view (InfoPopup, TargetSettingsPopup) as a popup page; the binding context the
    /// popup service gives the page reaches the view.
    /// </summary>
    public class PopupHost<TView> : PopupPage where TView : View
    {
        public PopupHost(TView view)
        {
            Content = view;
        }
    }
}
