/*
 * Builds, in code, the visual tree for the social activity tile control template. The tree is a
 * styled Frame holding a four-column grid with a header, an icon glyph, a progress bar over four
 * level labels, and a tappable more-information row. Every data value arrives through
 * TemplateBindings on the templated parent's BindingContext, so the template reads TileHeader,
 * ProgressBarViewModel, Level and ActivityTileInfoIconCommand from whatever view model that parent
 * carries. Styles are attached as dynamic resources by key.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Component.Wellbeing.NormeVan.Forms.Views.SocialActivity;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary
    {
        private sealed partial class SocialActivityTileTemplate
        {
            /// <summary>
            /// Nothing is cached, so each call creates new elements, a new name scope and new
            /// bindings, and each templated control gets its own tree. The return type is object,
            /// and the caller treats the result as the template's root view.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var frame = new Frame();
                var nameScope = new NameScope();
                // The name scope is attached to the root frame, so the names registered below
                // resolve only within this tile instance and several tiles can reuse the same
                // names.
                NameScope.SetNameScope(frame, nameScope);
                // A dynamic resource is looked up by key at runtime and follows any later
                // replacement of that resource, unlike a style assigned directly.
                frame.SetDynamicResource(VisualElement.StyleProperty, "SocialActivityTileStyle");

                var tileGrid = new Grid
                {
                    Margin = new Thickness(15, 15, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0
                };
                // The star weights 25, 25, 15 and 35 add up to 100, so they act as percentages of
                // the width left after the 15-unit left margin; for 300 units this gives 75, 75,
                // 45 and 105.
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });
                // Three auto rows hold the header, the level area and the more-information row;
                // the fourth star row takes the remaining height and holds no child.
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                tileGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                var headerLabel = new Label();
                ((INameScope)nameScope).RegisterName("ActivityTileHeader", headerLabel);
                // StyleId takes the registered name only when nothing has set it yet, so an
                // earlier value is kept.
                if (headerLabel.StyleId == null) headerLabel.StyleId = "ActivityTileHeader";
                Grid.SetRow(headerLabel, 0);
                Grid.SetColumn(headerLabel, 0);
                // Spanning columns 0 and 1 gives the header half the width; column 2 is left empty
                // and column 3 holds the icon.
                Grid.SetColumnSpan(headerLabel, 2);
                headerLabel.AutomationId = "TA-ActivityTileHeader";
                headerLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                // TemplateBinding resolves against the templated parent, so this path reaches
                // through that parent's BindingContext to its TileHeader property.
                headerLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.TileHeader"));
                tileGrid.Children.Add(headerLabel);

                var iconLabel = new Label();
                ((INameScope)nameScope).RegisterName("ActivityTileIcon", iconLabel);
                if (iconLabel.StyleId == null) iconLabel.StyleId = "ActivityTileIcon";
                Grid.SetRow(iconLabel, 0);
                Grid.SetColumn(iconLabel, 3);
                // The icon's size, its alignment to the right edge of the widest column and its
                // text are fixed here; only its style comes from resources.
                iconLabel.FontSize = 68d;
                iconLabel.HorizontalOptions = LayoutOptions.End;
                iconLabel.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                iconLabel.Text = "\uE905";
                tileGrid.Children.Add(iconLabel);

                // The nested grid has four equal columns, so the level labels split the full width
                // evenly regardless of the outer 25/25/15/35 split. Its 10-unit right margin keeps
                // the content off the right edge, because the outer grid has no right margin.
                var levelGrid = new Grid
                {
                    RowSpacing = 0,
                    Margin = new Thickness(0, 5, 10, 0)
                };
                Grid.SetRow(levelGrid, 1);
                Grid.SetColumn(levelGrid, 0);
                Grid.SetColumnSpan(levelGrid, 4);
                levelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                levelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                levelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                levelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                levelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                levelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var progressBar = new ProgressBarView();
                // This replaces the bar's own BindingContext with the ProgressBarViewModel object,
                // so bindings inside ProgressBarView resolve against that object and not against
                // the tile's view model.
                progressBar.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("BindingContext.ProgressBarViewModel"));
                Grid.SetColumnSpan(progressBar, 4);
                Grid.SetRow(progressBar, 0);
                progressBar.Margin = new Thickness(0, 0, 1, 5);
                levelGrid.Children.Add(progressBar);

                var lowLevel = new LevelLabelView();
                Grid.SetColumn(lowLevel, 0);
                Grid.SetRow(lowLevel, 1);
                // ProvideValue is called once with a null service provider and its result is cast
                // to string, so the text is fixed at creation and does not follow later changes.
                // The cast throws if the extension returns something other than a string.
                lowLevel.Label = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_Social_Low_Level" }).ProvideValue(null);
                // All four level labels bind the same Level value. They differ only in column,
                // text and TargetLevel, which runs from 1 to 4 in column order.
                lowLevel.SetBinding(LevelLabelView.CurrentLevelProperty, new TemplateBinding("BindingContext.Level"));
                lowLevel.TargetLevel = 1;
                levelGrid.Children.Add(lowLevel);

                var mediumLevel = new LevelLabelView();
                Grid.SetColumn(mediumLevel, 1);
                Grid.SetRow(mediumLevel, 1);
                mediumLevel.Label = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_Social_Medium_Level" }).ProvideValue(null);
                mediumLevel.SetBinding(LevelLabelView.CurrentLevelProperty, new TemplateBinding("BindingContext.Level"));
                mediumLevel.TargetLevel = 2;
                levelGrid.Children.Add(mediumLevel);

                var highLevel = new LevelLabelView();
                Grid.SetColumn(highLevel, 2);
                Grid.SetRow(highLevel, 1);
                highLevel.Label = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_Social_High_Level" }).ProvideValue(null);
                highLevel.SetBinding(LevelLabelView.CurrentLevelProperty, new TemplateBinding("BindingContext.Level"));
                highLevel.TargetLevel = 3;
                levelGrid.Children.Add(highLevel);

                var veryHighLevel = new LevelLabelView();
                Grid.SetColumn(veryHighLevel, 3);
                Grid.SetRow(veryHighLevel, 1);
                veryHighLevel.Label = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_Social_VeryHigh_Level" }).ProvideValue(null);
                veryHighLevel.SetBinding(LevelLabelView.CurrentLevelProperty, new TemplateBinding("BindingContext.Level"));
                veryHighLevel.TargetLevel = 4;
                levelGrid.Children.Add(veryHighLevel);

                // The level grid is added only after it has been filled; its row and its
                // four-column span were set when it was created.
                tileGrid.Children.Add(levelGrid);

                // Start alignment sizes this row to its icon and text, so the tap area covers only
                // that content and not the full tile width.
                var moreInfoLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 5, 0, 0),
                    Padding = new Thickness(0)
                };
                Grid.SetRow(moreInfoLayout, 2);
                Grid.SetColumn(moreInfoLayout, 0);
                Grid.SetColumnSpan(moreInfoLayout, 4);

                // The recognizer is attached to the whole stack, so a tap on either the icon or
                // the text runs the command bound from the parent's BindingContext.
                var infoTap = new TapGestureRecognizer();
                infoTap.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("BindingContext.ActivityTileInfoIconCommand"));
                infoTap.NumberOfTapsRequired = 1;
                moreInfoLayout.GestureRecognizers.Add(infoTap);

                var infoIconLabel = new Label();
                infoIconLabel.FontSize = 24d;
                infoIconLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                infoIconLabel.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                infoIconLabel.Text = "\uE904";
                moreInfoLayout.Children.Add(infoIconLabel);

                var moreInfoLabel = new Label();
                // This uses the same one-time string lookup as the level labels.
                moreInfoLabel.Text = (string)((IMarkupExtension)new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_MoreInformation" }).ProvideValue(null);
                moreInfoLabel.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");
                moreInfoLayout.Children.Add(moreInfoLabel);

                tileGrid.Children.Add(moreInfoLayout);

                // Content is assigned last, after the whole grid is built, and the frame is
                // returned as the root of the template.
                frame.Content = tileGrid;
                return frame;
            }
        }
    }
}
