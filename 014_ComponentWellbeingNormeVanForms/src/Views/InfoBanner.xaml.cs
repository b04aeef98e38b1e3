/*
 * Code-behind for a Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using Component.Wellbeing.NormeVan.Forms.Helper;
using Component.Wellbeing.NormeVan.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoBanner : ContentView
    {
        public InfoBanner()
        {
            // Builds the XAML content, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
