/*
 * Builds, in code rather than XAML, the visual tree for a hearing activity menu tile and exposes
 * it as a DataTemplate. The root is a tappable Frame holding a four-column grid: a header with a
 * separator under it, a details block with the daily figure and a compared-to-yesterday row, and a
 * single-glyph label in the last column. Text and the tap command are bound by property name, so
 * they resolve against whatever BindingContext the templated item receives. Styles and colours are
 * looked up as dynamic resources by key, so theme changes reach tiles that already exist.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;

using Microsoft.Extensions.DependencyInjection;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary
    {
        private static DataTemplate CreateHearingActivityMenuTileTemplate()
        {
            // The factory runs each time the template is realized, so every item gets its own
            // tree, name scope and bindings rather than sharing controls.
            return new DataTemplate(CreateHearingActivityMenuTile);
        }

        private static object CreateHearingActivityMenuTile()
        {
            var tile = new Frame();
            var nameScope = new NameScope();
            // Gives the tile its own name scope so the header name registered below stays unique
            // to each tile instead of clashing between tiles.
            NameScope.SetNameScope(tile, nameScope);
            tile.SetDynamicResource(VisualElement.StyleProperty, "MenuHearingTileStyle");

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // Gesture recognizers inherit the tile's BindingContext, so the command comes from the
            // same object that supplies the labels' text.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateToDashboardCommand");
            tile.GestureRecognizers.Add(tap);

            var layout = new Grid
            {
                Margin = new Thickness(15, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 5
            };
            // Star weights 25/25/15/35 are shares of the width after the 15-unit left margin; at
            // 200 units the header and separator (columns 0–1) get 100, the details (0–2) get 130
            // and the glyph column gets 70.
            layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
            // Three Auto rows size to header, separator and details, and the final Star row takes
            // any leftover height.
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var header = new Label { AutomationId = "TA-ActivityTileHeader", StyleId = "ActivityTileHeader" };
            ((INameScope)nameScope).RegisterName("ActivityTileHeader", header);
            Grid.SetRow(header, 0);
            Grid.SetColumn(header, 0);
            Grid.SetColumnSpan(header, 2);
            header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
            header.SetBinding(Label.TextProperty, "TileHeader");
            layout.Children.Add(header);

            // No width is set, so the box stretches across both spanned columns, and HeightRequest
            // 1 makes it a thin rule.
            var separator = new BoxView { HeightRequest = 1, Margin = new Thickness(0) };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 2);
            Grid.SetColumn(separator, 0);
            separator.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.PrimaryTextColor");
            layout.Children.Add(separator);

            // With no column definitions the nested grid has one column, so its children stack by
            // row only.
            var details = new Grid();
            Grid.SetRow(details, 2);
            Grid.SetColumn(details, 0);
            Grid.SetColumnSpan(details, 3);
            details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var dailyActivity = new Label { AutomationId = "TA-ActivityTileDuration" };
            dailyActivity.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
            Grid.SetRow(dailyActivity, 0);
            dailyActivity.SetBinding(Label.TextProperty, "DailyActivity");
            details.Children.Add(dailyActivity);

            // The bottom padding of 30 leaves space below the yesterday comparison inside the
            // details block.
            var comparison = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 0, 30)
            };
            Grid.SetRow(comparison, 1);
            // A headless layout is not created as a native view, which cuts view count but means
            // the stack cannot draw its own background.
            CompressedLayout.SetIsHeadless(comparison, true);

            var yesterdayFrame = new Frame();
            yesterdayFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");
            var comparedDuration = new Label { AutomationId = "TA-ActivityTileComparedDuration" };
            comparedDuration.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
            comparedDuration.SetBinding(Label.TextProperty, new Binding("ComparedToYesterday", stringFormat: "{0}"));
            yesterdayFrame.Content = comparedDuration;
            comparison.Children.Add(yesterdayFrame);

            var yesterdayLabel = new Label { AutomationId = "TA-ActivityTileYesterdayLabel" };
            yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
            // The translated text is assigned once at creation, not bound, so it will not change
            // if the language changes while the tile exists.
            yesterdayLabel.Text = (string)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_Compared_To_Yesterday" }.ProvideValue(null);
            comparison.Children.Add(yesterdayLabel);

            details.Children.Add(comparison);
            layout.Children.Add(details);

            var background = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.EndAndExpand,
                AutomationId = "TA-ActivityTileBackground"
            };
            // Spanning all four rows in column 3 keeps the glyph beside the text columns and lets
            // it sit at the bottom start of that column.
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 3);
            Grid.SetRowSpan(background, 4);
            background.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
            background.Text = "\uE910";
            layout.Children.Add(background);

            tile.Content = layout;
            return tile;
        }
    }
}
