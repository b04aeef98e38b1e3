/*
 * Builds the visual tree for a moderate-movement activity tile in code rather than parsed XAML,
 * and returns it as the tile's template content. LoadDataTemplate creates a styled Frame that
 * wraps a four-column Grid. On the left are a header, a daily value, a comparison with yesterday
 * and a tappable "more information" row. A decorative glyph fills the right column. Every text
 * value that changes comes through a TemplateBinding to the templated parent's BindingContext.
 * Styles are looked up as dynamic resources, so they follow theme changes at runtime.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary {

        private sealed partial class ActivityTileTemplate {

            /// <summary>
            /// Returns a new, unparented Frame on each call, so each tile that uses the template
            /// gets its own controls. The result is typed object, matching what a template factory
            /// expects.
            /// </summary>
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.Frame tileFrame = new global::Xamarin.Forms.Frame();
                // A fresh name scope is attached to the root before any name is registered. This
                // lets the header be found by name within this tile, and the name does not clash
                // with the same name in other tiles.
                global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(tileFrame, nameScope);

                global::Xamarin.Forms.Label headerLabel = new global::Xamarin.Forms.Label();
                nameScope.RegisterName("ActivityTileHeader", headerLabel);
                // Mirrors the registered name into StyleId only when nothing has set it yet, so an
                // existing StyleId is not overwritten.
                if (headerLabel.StyleId is null)
                    headerLabel.StyleId = "ActivityTileHeader";

                // A dynamic resource is resolved from the surrounding resource dictionaries and
                // re-applied if the resource is replaced later. If the key is not found, the
                // property keeps its default.
                tileFrame.SetDynamicResource(VisualElement.StyleProperty, "ModerateActivityTileStyle");

                global::Xamarin.Forms.Grid tileGrid = new global::Xamarin.Forms.Grid {
                    Margin = new global::Xamarin.Forms.Thickness(15, 15),
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand,
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                // Three Auto rows size to their content: the header, the activity block in row 1,
                // and a third row that only the right-hand glyph reaches through its row span.
                tileGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });
                // The star weights add up to 100, so the columns take 25%, 25%, 15% and 35% of the
                // width. The header and activity block span the first three columns (65%), and the
                // glyph gets the remaining 35%.
                tileGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

                global::Xamarin.Forms.Grid.SetRow(headerLabel, 0);
                global::Xamarin.Forms.Grid.SetColumn(headerLabel, 0);
                global::Xamarin.Forms.Grid.SetColumnSpan(headerLabel, 3);
                headerLabel.AutomationId = "TA-ActivityTileHeader";
                headerLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                // TemplateBinding takes its source from the control the template is applied to.
                // The path therefore reads TileHeader from that control's BindingContext, not from
                // the label's own context.
                headerLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new TemplateBinding("BindingContext.TileHeader"));
                tileGrid.Children.Add(headerLabel);

                global::Xamarin.Forms.Grid activityGrid = new global::Xamarin.Forms.Grid {
                    Margin = new global::Xamarin.Forms.Thickness(0),
                    Padding = new global::Xamarin.Forms.Thickness(0),
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand,
                    RowSpacing = 0
                };
                // The inner grid sits in row 1 under the header, with the same three-column span.
                // Its own three Auto rows stack the daily value, the yesterday comparison and the
                // info row.
                global::Xamarin.Forms.Grid.SetRow(activityGrid, 1);
                global::Xamarin.Forms.Grid.SetColumn(activityGrid, 0);
                global::Xamarin.Forms.Grid.SetColumnSpan(activityGrid, 3);
                activityGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });
                activityGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });
                activityGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = GridLength.Auto });

                global::Xamarin.Forms.Label durationLabel = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid.SetRow(durationLabel, 0);
                durationLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileDailyLabelStyle");
                durationLabel.AutomationId = "TA-ActivityTileDuration";
                durationLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new TemplateBinding("BindingContext.DailyActivity"));
                durationLabel.Padding = new global::Xamarin.Forms.Thickness(0);
                activityGrid.Children.Add(durationLabel);

                global::Xamarin.Forms.StackLayout yesterdayLayout = new global::Xamarin.Forms.StackLayout {
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Padding = new global::Xamarin.Forms.Thickness(0, 0, 0, 3)
                };
                global::Xamarin.Forms.Grid.SetRow(yesterdayLayout, 1);
                // Marking the layout headless lets Xamarin.Forms place its children directly in
                // the parent instead of creating a separate native view for the layout.
                CompressedLayout.SetIsHeadless(yesterdayLayout, true);

                global::Xamarin.Forms.Frame yesterdayFrame = new global::Xamarin.Forms.Frame();
                yesterdayFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");

                global::Xamarin.Forms.Label comparedLabel = new global::Xamarin.Forms.Label();
                comparedLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
                comparedLabel.AutomationId = "TA-ActivityTileComparedDuration";
                // The text colour is set by its own dynamic resource after the style. This value
                // takes priority over any TextColor the style sets.
                comparedLabel.SetDynamicResource(global::Xamarin.Forms.Label.TextColorProperty, "Wellbeing.PhysicalActivityColor");
                // The "{0}" format passes the bound value through String.Format, so a value that
                // is not a string still shows as text.
                comparedLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new TemplateBinding("BindingContext.ComparedToYesterday", stringFormat: "{0}"));
                yesterdayFrame.Content = comparedLabel;
                yesterdayLayout.Children.Add(yesterdayFrame);

                global::Xamarin.Forms.Label yesterdayLabel = new global::Xamarin.Forms.Label();
                yesterdayLabel.AutomationId = "TA-ActivityTileYesterdayLabel";
                yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
                // The translated text is fetched once, while the template is built. It is a plain
                // value, not a binding, so it does not change later.
                yesterdayLabel.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_Compared_To_Yesterday" }).ProvideValue(null);
                yesterdayLayout.Children.Add(yesterdayLabel);
                activityGrid.Children.Add(yesterdayLayout);

                global::Xamarin.Forms.StackLayout moreInformationLayout = new global::Xamarin.Forms.StackLayout {
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new global::Xamarin.Forms.Thickness(0, 5, 0, 0)
                };
                global::Xamarin.Forms.Grid.SetRow(moreInformationLayout, 2);

                global::Xamarin.Forms.TapGestureRecognizer infoTap = new global::Xamarin.Forms.TapGestureRecognizer();
                // The recognizer sits on the whole horizontal row, so a tap on either the icon or
                // the text runs the command bound from the templated parent's BindingContext.
                infoTap.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new TemplateBinding("BindingContext.ActivityTileInfoIconCommand"));
                infoTap.NumberOfTapsRequired = 1;
                moreInformationLayout.GestureRecognizers.Add(infoTap);

                global::Xamarin.Forms.Label infoIconLabel = new global::Xamarin.Forms.Label {
                    FontSize = 24,
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand
                };
                infoIconLabel.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                // A single fixed character whose appearance depends on the applied style.
                infoIconLabel.Text = "\ue904";
                moreInformationLayout.Children.Add(infoIconLabel);

                global::Xamarin.Forms.Label moreInformationLabel = new global::Xamarin.Forms.Label();
                moreInformationLabel.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_MoreInformation" }).ProvideValue(null);
                moreInformationLabel.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");
                moreInformationLayout.Children.Add(moreInformationLabel);
                activityGrid.Children.Add(moreInformationLayout);
                tileGrid.Children.Add(activityGrid);

                global::Xamarin.Forms.Label backgroundLabel = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid.SetRow(backgroundLabel, 0);
                // Column 3 with a row span of 3 gives the glyph the full height of the right-hand
                // 35% column. It shares no cell with the header or the activity block, which span
                // only columns 0–2.
                global::Xamarin.Forms.Grid.SetColumn(backgroundLabel, 3);
                global::Xamarin.Forms.Grid.SetRowSpan(backgroundLabel, 3);
                backgroundLabel.AutomationId = "TA-ActivityTileBackground";
                backgroundLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                backgroundLabel.Text = "\ue906";
                tileGrid.Children.Add(backgroundLabel);

                // The grid becomes the frame's only content. The frame, with its name scope, is
                // the root handed back to the caller.
                tileFrame.Content = tileGrid;
                return tileFrame;
            }
        }
    }
}
