/*
 * Builds, in code, the visual tree for one movement menu tile. Each call to LoadDataTemplate
 * creates a fresh Frame with its own name scope, so every tile made from the template gets
 * separate controls. Styles and colours are looked up as dynamic resources, and texts and the tap
 * command come from bindings on the tile's binding context. The layout is a three-row grid: a
 * header and separator on the left, two rows of daily figures below them, and a large background
 * label on the right.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary
    {
        private sealed partial class MovementMenuTileTemplate
        {
            /// <summary>
            /// Returns the root Frame as object. Nothing is cached between calls, so each tile gets
            /// a new tree.
            /// </summary>
            internal object LoadDataTemplate()
            {
                Frame tile = new Frame();
                // Each tile gets a new name scope, so the name "ActivityTileHeader" registered
                // below is unique within that tile only.
                NameScope nameScope = new NameScope();
                NameScope.SetNameScope(tile, nameScope);
                // Dynamic resources are resolved from the element's resource chain when the tile
                // is attached. They update if the resource is replaced later, which a plain
                // SetValue of a Style would not do.
                tile.SetDynamicResource(VisualElement.StyleProperty, "MenuMovementTileStyle");

                TapGestureRecognizer dashboardTap = new TapGestureRecognizer();
                // The binding has no source, so it resolves against the Frame's BindingContext. A
                // single tap anywhere on the tile runs that object's NavigateToDashboardCommand.
                dashboardTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("NavigateToDashboardCommand"));
                dashboardTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                tile.GestureRecognizers.Add(dashboardTap);

                Grid mainContainer = new Grid();
                // Left and top margins only, so the right edge is spaced by the background label's
                // own margin instead.
                mainContainer.SetValue(View.MarginProperty, new Thickness(15d, 15d, 0d, 0d));
                mainContainer.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                mainContainer.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                mainContainer.SetValue(Grid.ColumnSpacingProperty, 0d);
                mainContainer.SetValue(Grid.RowSpacingProperty, 5d);
                mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The star weights 25, 25, 15 and 35 sum to 100, so they act as percentages. For
                // example, with 200 units of width the columns get 50, 50, 30 and 70.
                mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

                Label header = new Label();
                ((INameScope)nameScope).RegisterName("ActivityTileHeader", header);
                header.StyleId = "ActivityTileHeader";
                header.SetValue(Grid.RowProperty, 0);
                header.SetValue(Grid.ColumnProperty, 0);
                // Spanning columns 0 and 1 gives the header 50% of the width, leaving the rest to
                // the background label.
                header.SetValue(Grid.ColumnSpanProperty, 2);
                header.SetValue(Element.AutomationIdProperty, "TA-ActivityTileHeader");
                header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                header.SetBinding(Label.TextProperty, new Binding("TileHeader"));
                mainContainer.Children.Add(header);

                BoxView separator = new BoxView();
                separator.SetValue(Grid.RowProperty, 1);
                // A BoxView with a height request of 1 is drawn as a thin rule across the same two
                // columns as the header.
                separator.SetValue(VisualElement.HeightRequestProperty, 1d);
                separator.SetValue(Grid.ColumnSpanProperty, 2);
                separator.SetValue(Grid.ColumnProperty, 0);
                separator.SetValue(View.MarginProperty, new Thickness(0d));
                separator.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.PrimaryTextColor");
                mainContainer.Children.Add(separator);

                Grid contentContainer = new Grid();
                contentContainer.SetValue(Grid.RowProperty, 2);
                contentContainer.SetValue(Grid.ColumnProperty, 0);
                // Spanning three columns (25+25+15) gives the figures 65% of the width, wider than
                // the header above.
                contentContainer.SetValue(Grid.ColumnSpanProperty, 3);
                // The 20-unit bottom margin keeps the last row of figures off the frame's bottom
                // edge.
                contentContainer.SetValue(View.MarginProperty, new Thickness(0d, 0d, 0d, 20d));
                contentContainer.SetValue(Layout.PaddingProperty, new Thickness(0d));
                contentContainer.SetValue(Grid.RowSpacingProperty, 0d);
                contentContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                contentContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                StackLayout moderateLayout = new StackLayout();
                moderateLayout.SetValue(Grid.RowProperty, 0);
                // A headless layout can be flattened by Xamarin.Forms so no native container is
                // created for it. Only this row sets the flag.
                moderateLayout.SetValue(CompressedLayout.IsHeadlessProperty, true);
                moderateLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                moderateLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                Label dailyModerateLabel = new Label();
                dailyModerateLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
                dailyModerateLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                // The bound value is shown first and the fixed word "Moderate" follows it in the
                // same horizontal row.
                dailyModerateLabel.SetBinding(Label.TextProperty, new Binding("DailyModerateActivity"));
                moderateLayout.Children.Add(dailyModerateLabel);

                Label moderateLabel = new Label();
                moderateLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                moderateLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                moderateLabel.SetValue(Label.TextProperty, "Moderate");
                moderateLayout.Children.Add(moderateLabel);
                contentContainer.Children.Add(moderateLayout);

                StackLayout fastLayout = new StackLayout();
                fastLayout.SetValue(Grid.RowProperty, 1);
                fastLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                fastLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                Label dailyFastLabel = new Label();
                dailyFastLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
                dailyFastLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                // Mirrors the moderate row in grid row 1, pairing the bound DailyFastActivity
                // value with the fixed word "Fast".
                dailyFastLabel.SetBinding(Label.TextProperty, new Binding("DailyFastActivity"));
                fastLayout.Children.Add(dailyFastLabel);

                Label fastLabel = new Label();
                fastLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                fastLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                fastLabel.SetValue(Label.TextProperty, "Fast");
                fastLayout.Children.Add(fastLabel);
                contentContainer.Children.Add(fastLayout);
                mainContainer.Children.Add(contentContainer);

                Label backgroundIcon = new Label();
                backgroundIcon.SetValue(Grid.RowProperty, 0);
                backgroundIcon.SetValue(Grid.ColumnProperty, 3);
                // Placed in the last column and spanning all three rows, so the label is centred
                // beside the header, separator and figures together.
                backgroundIcon.SetValue(Grid.RowSpanProperty, 3);
                backgroundIcon.SetValue(View.MarginProperty, new Thickness(0d, 0d, 20d, 10d));
                backgroundIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                backgroundIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                backgroundIcon.SetValue(Element.AutomationIdProperty, "TA-ActivityTileBackground");
                backgroundIcon.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                // A fixed single character. How it is drawn depends on what the
                // ActivityTileBackground style sets.
                backgroundIcon.SetValue(Label.TextProperty, "\uE907");
                mainContainer.Children.Add(backgroundIcon);

                // The grid becomes the Frame's only content, and the Frame is the template root
                // that is returned.
                tile.Content = mainContainer;
                return tile;
            }
        }
    }
}
