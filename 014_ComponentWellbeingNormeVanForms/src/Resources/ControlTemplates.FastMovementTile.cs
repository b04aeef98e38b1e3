/*
 * Builds in code a fresh activity tile for each call: a styled Frame holding a three-row,
 * four-column grid with a header label, a nested details grid and a background glyph label.
 * Displayed values and the info command come through TemplateBinding paths on the templated
 * parent's BindingContext. Styles and one text color are dynamic resources, so they follow later
 * resource changes. Translated captions are read once, when the tile is built. The header is
 * registered in a name scope owned by the tile, so it can be looked up by name from the returned
 * view.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Component.Wellbeing.NormeVan.Forms.Resources {
    public partial class ControlTemplates : ResourceDictionary {

        private sealed partial class FastActivityTileTemplate {

            /// <summary>
            /// Creates new view objects on every call and shares no state between calls, so each
            /// templated control gets its own tree.
            /// </summary>
            internal object LoadDataTemplate() {
                var header = new Label {
                    AutomationId = "TA-ActivityTileHeader",
                    StyleId = "ActivityTileHeader"
                };
                // The header sits in outer row 0 and spans columns 0 and 1, which are 25 + 25 of
                // the 100 star parts, so half the grid width.
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 0);
                Grid.SetColumnSpan(header, 2);
                header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                // A TemplateBinding path resolves against the templated parent, so
                // "BindingContext.TileHeader" reads TileHeader from that parent's binding context.
                header.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.TileHeader"));

                var dailyActivity = new Label {
                    AutomationId = "TA-ActivityTileDuration",
                    Padding = new Thickness(0)
                };
                // No column is set, so the label sits in column 0 of the details grid, whose only
                // column fills its width.
                Grid.SetRow(dailyActivity, 0);
                dailyActivity.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileDailyLabelStyle");
                dailyActivity.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.DailyActivity"));

                var comparedDuration = new Label {
                    AutomationId = "TA-ActivityTileComparedDuration"
                };
                comparedDuration.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
                // A dynamic resource set directly on TextColor takes precedence over any TextColor
                // setter in the style applied just above.
                comparedDuration.SetDynamicResource(Label.TextColorProperty, "Wellbeing.AlternatePhysicalActivityColor");
                // The "{0}" format turns a non-string ComparedToYesterday value into text through
                // its ToString.
                comparedDuration.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.ComparedToYesterday", stringFormat: "{0}"));

                var comparedFrame = new Frame {
                    Content = comparedDuration
                };
                comparedFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");

                // ProvideValue runs once here, so the caption is fixed when the tile is built and
                // changes only if the tile is rebuilt.
                var yesterdayLabel = new Label {
                    AutomationId = "TA-ActivityTileYesterdayLabel",
                    Text = (string)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_Compared_To_Yesterday" }.ProvideValue(null)
                };
                yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");

                var comparison = new StackLayout {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 0, 0, 3)
                };
                Grid.SetRow(comparison, 1);
                // A headless layout gets no native view of its own. That is possible here because
                // this row carries no gesture recognizer or background.
                CompressedLayout.SetIsHeadless(comparison, true);
                comparison.Children.Add(comparedFrame);
                comparison.Children.Add(yesterdayLabel);

                var infoIcon = new Label {
                    FontSize = 24,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                infoIcon.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                infoIcon.Text = "\uE904";

                var moreInformation = new Label {
                    Text = (string)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_MoreInformation" }.ProvideValue(null)
                };
                moreInformation.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");

                var infoTap = new TapGestureRecognizer {
                    NumberOfTapsRequired = 1
                };
                // The recognizer is attached to the whole information row, so a tap on either the
                // icon or the caption runs the bound command.
                infoTap.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("BindingContext.ActivityTileInfoIconCommand"));

                var information = new StackLayout {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 5, 0, 0)
                };
                Grid.SetRow(information, 2);
                // The information layout is not made headless because its tap recognizer needs a
                // native view.
                information.GestureRecognizers.Add(infoTap);
                information.Children.Add(infoIcon);
                information.Children.Add(moreInformation);

                var details = new Grid {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    RowSpacing = 0
                };
                // Details sits in outer row 1 and spans columns 0 to 2, so it takes 65 of the 100
                // star parts.
                Grid.SetRow(details, 1);
                Grid.SetColumn(details, 0);
                Grid.SetColumnSpan(details, 3);
                // The three auto rows hold the daily value (row 0), the comparison line (row 1)
                // and the information row (row 2).
                details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                details.Children.Add(dailyActivity);
                details.Children.Add(comparison);
                details.Children.Add(information);

                var background = new Label {
                    AutomationId = "TA-ActivityTileBackground"
                };
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 3);
                // The background occupies only column 3 across all three rows, so it overlaps
                // neither the header nor the details.
                Grid.SetRowSpan(background, 3);
                background.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                background.Text = "\uE907";

                var layout = new Grid {
                    Margin = new Thickness(15, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // Star widths 25, 25, 15 and 35 split the width proportionally. For example, a
                // grid 300 units wide gets columns of 75, 75, 45 and 105.
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
                layout.Children.Add(header);
                layout.Children.Add(details);
                layout.Children.Add(background);

                var tile = new Frame();
                var nameScope = new NameScope();
                // The name scope is set on the tile, and the header is its only registered name,
                // so a lookup of "ActivityTileHeader" from the tile returns the header label.
                NameScope.SetNameScope(tile, nameScope);
                ((INameScope)nameScope).RegisterName("ActivityTileHeader", header);
                tile.SetDynamicResource(VisualElement.StyleProperty, "FastActivityTileStyle");
                tile.Content = layout;
                // The Frame is returned as object, so callers must cast it to use it as a view.
                return tile;
            }
        }
    }
}
