using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary
    {
        private sealed partial class MovementMenuTileTemplate
        {
            /// <summary>
            /// Builds a new, independent visual tree on every call, so each tile instance gets its
            /// own elements and its own name scope. Nothing here is shared between instances.
            /// </summary>
            internal object LoadDataTemplate()
            {
                Frame __rootElement = new Frame();
                // Names registered below resolve only within this tile. Repeated tiles can reuse
                // the same name without clashing.
                NameScope __nameScope = new NameScope();
                NameScope.SetNameScope(__rootElement, __nameScope);
                __rootElement.SetDynamicResource(VisualElement.StyleProperty, "MenuMovementTileStyle");

                TapGestureRecognizer __tapGestureRecognizer = new TapGestureRecognizer();
                // Resolved against the tile's BindingContext. If the command is absent, tapping
                // does nothing.
                __tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("NavigateToDashboardCommand"));
                __tapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                __rootElement.GestureRecognizers.Add(__tapGestureRecognizer);

                Grid __mainContainer = new Grid();
                __mainContainer.SetValue(View.MarginProperty, new Thickness(15d, 15d, 0d, 0d));
                __mainContainer.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                __mainContainer.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                __mainContainer.SetValue(Grid.ColumnSpacingProperty, 0d);
                __mainContainer.SetValue(Grid.RowSpacingProperty, 5d);
                __mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                __mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                __mainContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Star widths 25/25/15/35 add up to 100, so each is a percentage of the width left
                // after the 15 left margin. For example, 300 available gives 75, 75, 45 and 105.
                __mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                __mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                __mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                __mainContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

                Label __header = new Label();
                ((INameScope)__nameScope).RegisterName("ActivityTileHeader", __header);
                __header.StyleId = "ActivityTileHeader";
                __header.SetValue(Grid.RowProperty, 0);
                __header.SetValue(Grid.ColumnProperty, 0);
                // A span of 2 limits the header to the first 50% of the width, keeping it clear of
                // the icon column.
                __header.SetValue(Grid.ColumnSpanProperty, 2);
                __header.SetValue(Element.AutomationIdProperty, "TA-ActivityTileHeader");
                __header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                __header.SetBinding(Label.TextProperty, new Binding("TileHeader"));
                __mainContainer.Children.Add(__header);

                BoxView __separator = new BoxView();
                __separator.SetValue(Grid.RowProperty, 1);
                // The row is Auto height, so this request alone makes the separator row 1 unit
                // tall.
                __separator.SetValue(VisualElement.HeightRequestProperty, 1d);
                __separator.SetValue(Grid.ColumnSpanProperty, 2);
                __separator.SetValue(Grid.ColumnProperty, 0);
                __separator.SetValue(View.MarginProperty, new Thickness(0d));
                // A dynamic resource, so the line picks up a theme change at runtime without
                // rebuilding the tile.
                __separator.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.PrimaryTextColor");
                __mainContainer.Children.Add(__separator);

                Grid __contentContainer = new Grid();
                __contentContainer.SetValue(Grid.RowProperty, 2);
                __contentContainer.SetValue(Grid.ColumnProperty, 0);
                // The time rows span 3 columns (65%), which is wider than the header. They still
                // stop short of column 3, where the icon sits.
                __contentContainer.SetValue(Grid.ColumnSpanProperty, 3);
                __contentContainer.SetValue(View.MarginProperty, new Thickness(0d, 0d, 0d, 20d));
                __contentContainer.SetValue(Layout.PaddingProperty, new Thickness(0d));
                __contentContainer.SetValue(Grid.RowSpacingProperty, 0d);
                __contentContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                __contentContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                StackLayout __timeContainer = new StackLayout();
                __timeContainer.SetValue(Grid.RowProperty, 0);
                // Headless layouts get no native view. This holds only while the stack has no
                // background, gestures or other visual properties of its own.
                __timeContainer.SetValue(CompressedLayout.IsHeadlessProperty, true);
                __timeContainer.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                __timeContainer.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                Label __dailyModerateTimeSummaryLabel = new Label();
                __dailyModerateTimeSummaryLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
                __dailyModerateTimeSummaryLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                // There is no explicit source, so this binds against the BindingContext inherited
                // from the Frame. If the property is missing, the label stays empty.
                __dailyModerateTimeSummaryLabel.SetBinding(Label.TextProperty, new Binding("DailyModerateActivity"));
                __timeContainer.Children.Add(__dailyModerateTimeSummaryLabel);

                Label __intensityLabel = new Label();
                __intensityLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                __intensityLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                __intensityLabel.SetValue(Label.TextProperty, "Moderate");
                __timeContainer.Children.Add(__intensityLabel);
                __contentContainer.Children.Add(__timeContainer);

                StackLayout __fasterStackLayout = new StackLayout();
                __fasterStackLayout.SetValue(Grid.RowProperty, 1);
                __fasterStackLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                __fasterStackLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                Label __dailyModerateTimeLabel = new Label();
                __dailyModerateTimeLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
                __dailyModerateTimeLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                __dailyModerateTimeLabel.SetBinding(Label.TextProperty, new Binding("DailyFastActivity"));
                __fasterStackLayout.Children.Add(__dailyModerateTimeLabel);

                Label __label4 = new Label();
                __label4.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                __label4.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                __label4.SetValue(Label.TextProperty, "Fast");
                __fasterStackLayout.Children.Add(__label4);
                __contentContainer.Children.Add(__fasterStackLayout);
                __mainContainer.Children.Add(__contentContainer);

                // A Label is used because the icon is drawn as a glyph. Its font is expected to
                // come from the "ActivityTileBackground" style.
                Label __backgroundMovementMenuImage = new Label();
                __backgroundMovementMenuImage.SetValue(Grid.RowProperty, 0);
                __backgroundMovementMenuImage.SetValue(Grid.ColumnProperty, 3);
                // Spanning all 3 rows in the last column lets the icon run the full tile height
                // beside the text. Its height therefore does not grow the text rows.
                __backgroundMovementMenuImage.SetValue(Grid.RowSpanProperty, 3);
                __backgroundMovementMenuImage.SetValue(View.MarginProperty, new Thickness(0d, 0d, 20d, 10d));
                __backgroundMovementMenuImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                __backgroundMovementMenuImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                __backgroundMovementMenuImage.SetValue(Element.AutomationIdProperty, "TA-ActivityTileBackground");
                __backgroundMovementMenuImage.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                __backgroundMovementMenuImage.SetValue(Label.TextProperty, "\uE907");
                // Added last, so where it overlaps earlier children it is drawn above them.
                __mainContainer.Children.Add(__backgroundMovementMenuImage);

                __rootElement.Content = __mainContainer;
                return __rootElement;
            }
        }
    }
}
