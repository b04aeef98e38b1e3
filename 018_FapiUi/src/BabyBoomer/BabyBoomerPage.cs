/*
 * Content page whose layout is declared in XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.BabyBoomer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BabyBoomerPage : ContentPage
    {
        public BabyBoomerPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
