/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TargetSettingsView : ContentView
    {
        public TargetSettingsView()
        {
            // Builds the view's elements from its XAML; named elements are unavailable before this
            // call.
            InitializeComponent();
        }
    }
}
