/*
 * Code-behind for a XAML-compiled Grid; the constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.ADB2CAuthorization.Forms.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityIndicatorView : Grid
    {
        public ActivityIndicatorView() => InitializeComponent();
    }
}
