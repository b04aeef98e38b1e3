using Foundation.Core.Ui.MVVM;
using Foundation.Core.Ui.Navigation;
using Xamarin.Forms;
#pragma warning disable 618

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// A <see cref="ContentView" /> to show a notification.
    /// </summary>
    public class NotificationView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of <see cref="NotificationView" />.
        /// </summary>
        public NotificationView()
        {
            // Created up front so the trigger action always finds a layout. ContentLayout has a
            // public setter, so if it is set to null the trigger skips the rebuild.
            ContentLayout = new StackLayout();
        }
        
        /// <summary>
        /// The actual content layout for the popup content
        /// views.
        /// </summary>
        public StackLayout ContentLayout { get; set; }
    }
}
