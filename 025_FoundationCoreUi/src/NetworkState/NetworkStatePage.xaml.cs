/*
 * Code-behind for the network state page; the constructor only loads its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Foundation.Core.Ui.NetworkState
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworkStatePage : ContentPage
    {
        public NetworkStatePage()
        {
            InitializeComponent();
        }
    }
}
