/*
 * Builds the step counter card template: three stacked labels show the tile header, daily activity
 * and the comparison to yesterday, and a tap on the card runs the navigate command. Bindings use
 * property names of StepCounterMenuTileViewModel and resolve against the card's binding context.
 */
using Component.Wellbeing.NormeVan.ViewModel.Menu;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates
    {
        private static ControlTemplate CreateStepCounterCardControlTemplate()
        {
            // Passing the factory means each templated control gets its own fresh view tree.
            return new ControlTemplate(CreateStepCounterCardContent);
        }

        private static View CreateStepCounterCardContent()
        {
            var navigateGesture = new TapGestureRecognizer();
            navigateGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(StepCounterMenuTileViewModel.NavigateToDashboardCommand));

            var tileHeaderLabel = new Label();
            tileHeaderLabel.SetBinding(Label.TextProperty, nameof(StepCounterMenuTileViewModel.TileHeader));

            var dailyActivityLabel = new Label();
            dailyActivityLabel.SetBinding(Label.TextProperty, nameof(StepCounterMenuTileViewModel.DailyActivity));

            var comparedToYesterdayLabel = new Label();
            comparedToYesterdayLabel.SetBinding(Label.TextProperty, nameof(StepCounterMenuTileViewModel.ComparedToYesterday));

            var card = new StackLayout
            {
                Children =
                {
                    tileHeaderLabel,
                    dailyActivityLabel,
                    comparedToYesterdayLabel,
                },
            };
            // Attached to the whole stack, so a tap anywhere on the card fires the command.
            card.GestureRecognizers.Add(navigateGesture);

            return card;
        }
    }
}
