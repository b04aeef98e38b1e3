using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Foundation.Core.Ui.MetaInformation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MetaInformationPage : ContentPage
    {
        public MetaInformationPage()
        {
            InitializeComponent();
        }
    }
}
