/*
 * Builds a popup view from compiled XAML whose bindings read from the view model passed to its
 * constructor.
 */
using Component.Wellbeing.NormeVan.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPopup : ContentView
    {
        public InfoPopup(InfoPopupViewModel infoPopupViewModel)
        {
            // Loads the elements declared in the XAML.
            InitializeComponent();
            BindingContext = infoPopupViewModel;
        }
    }
}
