/*
 * Navigation view model for the IceLink call page. Its navigation callbacks only write a debug
 * line, and it holds no state or bindable properties.
 */
using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using System.Diagnostics;
using VideoCall.Core.Models;
using VideoCall.Core.Views;
using Xamarin.Forms;

namespace VideoCall.Core.ViewModels
{
    public class IceLinkVideoCallViewModel : PropertyChangedHandlerBase, INavigateable
    {
        public void NavigatedTo(BaseNavigationArgs arg)
        {
            Debug.WriteLine("NavigatedTo");
        }

        public void NavigateFrom(BaseNavigationArgs arg)
        {
            Debug.WriteLine("NavigateFrom");
        }
    }
}
