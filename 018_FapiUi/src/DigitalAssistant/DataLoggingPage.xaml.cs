/*
 * Page code-behind whose constructor just builds the compiled XAML layout and adds no behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.DigitalAssistant
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataLoggingPage : ContentPage
    {
        public DataLoggingPage()
        {
            InitializeComponent();
        }
    }
}
