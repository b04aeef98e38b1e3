using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.Tinnitus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TinnitusTherapyServicePage : ContentPage
    {
        public TinnitusTherapyServicePage()
        {
            InitializeComponent();
        }
    }
}
