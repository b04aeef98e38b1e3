using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.DataLogging
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SnapshotPage : ContentPage
    {
        public SnapshotPage()
        {
            InitializeComponent();
        }
    }
}
