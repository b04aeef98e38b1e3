using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates : ResourceDictionary
    {
        private sealed partial class StepCounterTileTemplate
        {
            internal object LoadDataTemplate()
            {
                var tile = new Frame();
                var nameScope = new NameScope();
                NameScope.SetNameScope(tile, nameScope);
                tile.SetDynamicResource(VisualElement.StyleProperty, "StepCounterTileStyle");

                var tileLayout = new Grid
                {
                    Margin = new Thickness(15, 15, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    ColumnSpacing = 0d,
                    RowSpacing = 5d,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Star }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) }
                    }
                };
                tileLayout.SetDynamicResource(VisualElement.MinimumHeightRequestProperty, "Wellbeing.TileHeightRequest");

                var header = new Label { AutomationId = "TA-ActivityTileHeader" };
                ((INameScope)nameScope).RegisterName("ActivityTileHeader", header);
                if (header.StyleId == null)
                    header.StyleId = "ActivityTileHeader";
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 0);
                Grid.SetColumnSpan(header, 2);
                header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
                header.SetBinding(Label.TextProperty, TemplateBinding("BindingContext.TileHeader"));
                tileLayout.Children.Add(header);

                var content = new Grid
                {
                    RowSpacing = 0d,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                Grid.SetRow(content, 1);
                Grid.SetColumn(content, 0);
                Grid.SetColumnSpan(content, 3);

                var dailyActivity = new Label { AutomationId = "TA-TodaySteps" };
                Grid.SetRow(dailyActivity, 0);
                dailyActivity.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileDailyLabelStyle");
                dailyActivity.SetBinding(Label.TextProperty, TemplateBinding("BindingContext.DailyActivity"));
                content.Children.Add(dailyActivity);

                var comparison = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(comparison, 1);
                CompressedLayout.SetIsHeadless(comparison, true);

                var comparedFrame = new Frame();
                comparedFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");

                var comparedDuration = new Label { AutomationId = "TA-ActivityTileComparedDuration" };
                comparedDuration.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
                comparedDuration.SetBinding(Label.TextProperty, TemplateBinding("BindingContext.ComparedToYesterday", "{0}"));
                comparedDuration.SetDynamicResource(Label.TextColorProperty, "Wellbeing.StepCounterColor");
                comparedFrame.Content = comparedDuration;
                comparison.Children.Add(comparedFrame);

                var yesterdayLabel = new Label { AutomationId = "TA-ActivityTileYesterdayLabel" };
                yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
                yesterdayLabel.Text = Translate("WellbeingNormeVan_ActivityTile_Compared_To_Yesterday");
                comparison.Children.Add(yesterdayLabel);
                content.Children.Add(comparison);

                var moreInformation = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 0, 0, 10)
                };
                Grid.SetRow(moreInformation, 2);

                var infoTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                infoTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("BindingContext.ActivityTileInfoIconCommand"));
                moreInformation.GestureRecognizers.Add(infoTap);

                var infoIcon = new Label
                {
                    FontSize = 24,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                infoIcon.SetDynamicResource(VisualElement.StyleProperty, "BaseActivityTileIconStyle");
                infoIcon.Text = "\uE904";
                moreInformation.Children.Add(infoIcon);

                var moreInformationLabel = new Label();
                moreInformationLabel.Text = Translate("WellbeingNormeVan_ActivityTile_MoreInformation");
                moreInformationLabel.SetDynamicResource(VisualElement.StyleProperty, "MoreInformationLabelStyle");
                moreInformationLabel.Padding = new Thickness(0d);
                moreInformation.Children.Add(moreInformationLabel);
                content.Children.Add(moreInformation);
                tileLayout.Children.Add(content);

                var background = new Label
                {
                    Margin = new Thickness(0, 0, 10, 10),
                    AutomationId = "TA-ActivityTileBackground"
                };
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 3);
                Grid.SetRowSpan(background, 4);
                background.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
                background.Text = "\uE908";
                tileLayout.Children.Add(background);

                tile.Content = tileLayout;
                return tile;
            }

            private static BindingBase TemplateBinding(string path, string stringFormat = null)
            {
                return new Binding(path, stringFormat: stringFormat, source: RelativeBindingSource.TemplatedParent);
            }

            private static string Translate(string key)
            {
                var extension = new TranslateExtension { Text = key };
                return (string)((IMarkupExtension)extension).ProvideValue(new XamlServiceProvider());
            }
        }
    }
}
