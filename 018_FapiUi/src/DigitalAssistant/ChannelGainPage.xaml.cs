/*
 * Xamarin.Forms page code-behind whose constructor only loads its XAML layout, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.DigitalAssistant
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChannelGainPage : ContentPage
    {
        public ChannelGainPage()
        {
            InitializeComponent();
        }
    }
}
