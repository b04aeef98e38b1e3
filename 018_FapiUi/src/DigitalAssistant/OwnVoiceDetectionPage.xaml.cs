using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fapi.Ui.DigitalAssistant
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OwnVoiceDetectionPage : ContentPage
    {
        public OwnVoiceDetectionPage()
        {
            InitializeComponent();
        }
    }
}
