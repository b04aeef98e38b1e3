/*
 * Builds the visual tree for a hearing activity tile in code. The root is a styled Frame holding a
 * four-column, four-row Grid. The Grid contains a header, a block showing the daily duration and
 * the comparison with yesterday, a tappable "more information" row, and a background label in the
 * right-hand column. Data text comes from TemplateBindings to properties on the templated parent's
 * BindingContext, so it only appears once the tree is applied as a control template. The two fixed
 * captions are translated once, when the tree is built. Styles are attached with
 * SetDynamicResource, so each one is looked up by key at runtime and follows later changes to that
 * resource.
 */
namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    using Component.Wellbeing.NormeVan.Forms.Extensions;

    public partial class ControlTemplates : ResourceDictionary
    {
        private sealed partial class HearingActivityTileTemplate
        {
            /// <summary>
            /// Each call creates a fresh set of elements and returns the root Frame as object, so
            /// tiles built from this template never share view instances.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var tileFrame = new Frame();
                tileFrame.SetDynamicResource(VisualElement.StyleProperty, "HearingActivityTileStyle");

                var tileGrid = new Grid();
                tileGrid.SetValue(View.MarginProperty, new Thickness(15, 10, 0, 0));
                tileGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                tileGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.EndAndExpand);
                tileGrid.SetValue(Grid.ColumnSpacingProperty, 0d);
                tileGrid.SetValue(Grid.RowSpacingProperty, 0d);
                // Star widths split the width in proportion 25:25:15:35; on a grid 200 units wide
                // the columns get 50, 50, 30 and 70.
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
                // The three Auto rows size to their content. The Star row takes any remaining
                // height and holds nothing except the background label's row span.
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                var headerLabel = new Label();
                headerLabel.SetValue(Grid.RowProperty, 0);
                headerLabel.SetValue(Grid.ColumnProperty, 0);
                // Spanning columns 0 and 1 gives the header half the tile width.
                headerLabel.SetValue(Grid.ColumnSpanProperty, 2);
                headerLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileHeader");
                headerLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                headerLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.TileHeader"));
                tileGrid.Children.Add(headerLabel);

                var activityGrid = new Grid();
                activityGrid.SetValue(Grid.RowProperty, 1);
                activityGrid.SetValue(Grid.ColumnProperty, 0);
                // Spanning columns 0 to 2 keeps this block out of column 3, which belongs to the
                // background label.
                activityGrid.SetValue(Grid.ColumnSpanProperty, 3);
                activityGrid.SetValue(Grid.RowSpacingProperty, 0d);
                activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var durationLabel = new Label();
                durationLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileDailyLabelStyle");
                durationLabel.SetValue(Grid.RowProperty, 0);
                durationLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileDuration");
                durationLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.DailyActivity"));
                activityGrid.Children.Add(durationLabel);

                var yesterdayLayout = new StackLayout();
                yesterdayLayout.SetValue(Grid.RowProperty, 1);
                // Marking the layout headless lets Xamarin.Forms place its children directly
                // without a native view of its own. This layout sets no background or gesture,
                // which a headless layout would not render.
                yesterdayLayout.SetValue(CompressedLayout.IsHeadlessProperty, true);
                yesterdayLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                yesterdayLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

                var yesterdayFrame = new Frame();
                yesterdayFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");

                var comparedLabel = new Label();
                comparedLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
                comparedLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileComparedDuration");
                // The "{0}" format turns the bound value into text through its default formatting,
                // so a non-string value such as a number still displays.
                comparedLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.ComparedToYesterday", stringFormat: "{0}"));
                yesterdayFrame.SetValue(ContentView.ContentProperty, comparedLabel);
                yesterdayLayout.Children.Add(yesterdayFrame);

                var yesterdayLabel = new Label();
                yesterdayLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileYesterdayLabel");
                yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
                var comparedText = new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_Compared_To_Yesterday" };
                // ProvideValue is called with no service provider and the result is assigned as a
                // plain string. The caption is therefore fixed at build time and does not change
                // unless Text is set again.
                yesterdayLabel.Text = (string)((IMarkupExtension)comparedText).ProvideValue(null);
                yesterdayLayout.Children.Add(yesterdayLabel);

                activityGrid.Children.Add(yesterdayLayout);
                tileGrid.Children.Add(activityGrid);

                var moreInformationLayout = new StackLayout();
                moreInformationLayout.SetValue(Grid.ColumnProperty, 0);
                // Spanning all four columns lets the icon and caption use the full width,
                // overlapping column 3 where the background label sits.
                moreInformationLayout.SetValue(Grid.ColumnSpanProperty, 4);
                moreInformationLayout.SetValue(Grid.RowProperty, 2);
                moreInformationLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                moreInformationLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                moreInformationLayout.SetValue(View.MarginProperty, new Thickness(0, 5, 0, 15));

                var infoTapGesture = new TapGestureRecognizer();
                // The gesture is attached to the whole StackLayout, so tapping either the icon or
                // the caption runs the command taken from the BindingContext.
                infoTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("BindingContext.ActivityTileInfoIconCommand"));
                infoTapGesture.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                moreInformationLayout.GestureRecognizers.Add(infoTapGesture);

                var infoIconLabel = new Label();
                infoIconLabel.SetValue(Label.FontSizeProperty, 24d);
                infoIconLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                infoIconLabel.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                // The glyph is set directly as fixed text; how it looks depends on the style
                // applied on the previous line.
                infoIconLabel.SetValue(Label.TextProperty, "\uE904");
                moreInformationLayout.Children.Add(infoIconLabel);

                var moreInformationLabel = new Label();
                var moreInformationText = new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_MoreInformation" };
                moreInformationLabel.Text = (string)((IMarkupExtension)moreInformationText).ProvideValue(null);
                moreInformationLabel.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");
                moreInformationLayout.Children.Add(moreInformationLabel);

                tileGrid.Children.Add(moreInformationLayout);

                var backgroundLabel = new Label();
                backgroundLabel.SetValue(Grid.RowProperty, 0);
                backgroundLabel.SetValue(Grid.ColumnProperty, 3);
                // A RowSpan of 4 covers every row of column 3. Because this label is added to the
                // Grid last, it is drawn above the more-information row wherever the two overlap.
                backgroundLabel.SetValue(Grid.RowSpanProperty, 4);
                backgroundLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                backgroundLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.EndAndExpand);
                backgroundLabel.SetValue(Element.AutomationIdProperty, "TA-ActivityTileBackground");
                backgroundLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                backgroundLabel.SetValue(Label.TextProperty, "\uE910");
                tileGrid.Children.Add(backgroundLabel);

                // The Grid becomes the Frame's only content, and the Frame is returned as the root
                // of the template.
                tileFrame.SetValue(ContentView.ContentProperty, tileGrid);
                return tileFrame;
            }
        }
    }
}
