/*
 * Code-behind for a Xamarin.Forms ContentView whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TargetSettingsPopup : ContentView
    {
        public TargetSettingsPopup()
        {
            // Builds the views declared in the paired XAML; named elements are unset until this
            // runs.
            InitializeComponent();
        }
    }
}
