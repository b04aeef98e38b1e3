using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    /// <summary>
    /// The error banner of the main menu and the dashboards; a tap opens the error popup.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : ContentView
    {
        public ErrorView()
        {
            InitializeComponent();
        }
    }
}
