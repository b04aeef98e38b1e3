/*
 * Xamarin.Forms page code-behind whose constructor only builds the controls declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VideoCall.Ui.Views
{
    public partial class VideoCallDebugPage : ContentPage
    {
        public VideoCallDebugPage()
        {
            InitializeComponent();
        }
    }
}
