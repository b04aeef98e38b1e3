using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.ManualSteerableBeam
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MsbmPage : ContentPage
    {
        public MsbmPage()
        {
            InitializeComponent();
        }
    }
}
