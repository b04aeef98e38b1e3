using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Foundation.Core.Ui.HiCommands
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommandQueueConfigurationPage : ContentPage
    {
        public CommandQueueConfigurationPage()
        {
            InitializeComponent();
        }
    }
}
