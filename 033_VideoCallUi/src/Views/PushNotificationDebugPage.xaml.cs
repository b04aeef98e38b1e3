/*
 * Xamarin.Forms page code-behind that only loads its XAML-defined layout and adds no behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VideoCall.Ui.Views
{
    public partial class PushNotificationDebugPage : ContentPage
    {
        public PushNotificationDebugPage()
        {
            InitializeComponent();
        }
    }
}
