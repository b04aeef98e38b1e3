using Foundation.Core.BusinessLayer.Manager.DebugItems;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace HearingApp.Debug
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugListPage : ContentPage
    {
        public DebugListPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            (BindingContext as DebugListViewModel)?.Refresh();
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            (BindingContext as DebugListViewModel)?.Open(e.Item as DebugViewItem);
        }
    }
}
