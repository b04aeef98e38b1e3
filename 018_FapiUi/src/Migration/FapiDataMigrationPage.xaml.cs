using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.Migration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FapiDataMigrationPage : ContentPage
    {
        public FapiDataMigrationPage()
        {
            InitializeComponent();
        }
    }
}
