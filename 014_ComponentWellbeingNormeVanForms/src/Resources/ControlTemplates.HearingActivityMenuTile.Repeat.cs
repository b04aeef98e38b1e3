/*
 * Builds in code a data template for a hearing-activity menu tile: a vertical stack of three
 * labels showing the tile's header, daily activity and comparison with yesterday, where a tap runs
 * the bound navigation command. Every binding is by property name, so it resolves against the
 * binding context given to each templated view.
 */
using Component.Wellbeing.NormeVan.ViewModel.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Resources/ControlTemplates.xaml")]
    public partial class ControlTemplates : Xamarin.Forms.ResourceDictionary
    {
        private static DataTemplate CreateHearingActivityMenuTileTemplate()
        {
            // The factory runs for each view the template creates, so every tile gets its own
            // labels and recognizer.
            return new DataTemplate(() =>
            {
                var header = new Label();
                header.SetBinding(Label.TextProperty, nameof(HearingActivityMenuTileViewModel.TileHeader));

                var dailyActivity = new Label();
                dailyActivity.SetBinding(Label.TextProperty, nameof(HearingActivityMenuTileViewModel.DailyActivity));

                var comparedToYesterday = new Label();
                comparedToYesterday.SetBinding(Label.TextProperty, nameof(HearingActivityMenuTileViewModel.ComparedToYesterday));

                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HearingActivityMenuTileViewModel.NavigateToDashboardCommand));

                var layout = new StackLayout
                {
                    Children = { header, dailyActivity, comparedToYesterday }
                };
                // Placing the recognizer on the layout lets a tap anywhere on the tile fire the
                // command.
                layout.GestureRecognizers.Add(tap);
                return layout;
            });
        }
    }
}
