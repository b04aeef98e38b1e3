/*
 * Builds, in code, the tile shown for the step counter: a Frame that runs
 * NavigateToDashboardCommand when tapped and holds a four-row, four-column grid. The grid holds a
 * header, a separator line, a nested grid with today's activity and the comparison to yesterday,
 * and a label in the right column. Text and command bindings are path strings, resolved against
 * whatever BindingContext the returned tile gets. Styles and colours use dynamic resources, so
 * they follow later changes to those resource keys.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
	public partial class ControlTemplates : ResourceDictionary
	{
		private sealed partial class StepCounterMenuTileTemplate
		{
			/// <summary>
			/// Each call creates a new, separate element tree, so one template can produce many
			/// tiles.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var tile = new Frame();
				// Each tile gets its own name scope, so "ActivityTileHeader" can be registered in
				// every tile without a name clash.
				INameScope nameScope = new NameScope();
				NameScope.SetNameScope(tile, nameScope);
				tile.SetDynamicResource(VisualElement.StyleProperty, "MenuStepCounterTileStyle");

				var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
				// If the BindingContext has no such command, the binding leaves Command null and a
				// tap does nothing.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateToDashboardCommand");
				tile.GestureRecognizers.Add(tapGesture);

				var layout = new Grid
				{
					Margin = new Thickness(15, 15, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					ColumnSpacing = 0,
					RowSpacing = 5
				};
				// Three auto rows size to their content; the fourth, star row takes whatever
				// height is left.
				layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				layout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
				// Star weights 25/25/15/35 total 100, so a 200-unit-wide grid splits into columns
				// of 50, 50, 30 and 70.
				layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
				layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

				var header = new Label { AutomationId = "TA-ActivityTileHeader", StyleId = "ActivityTileHeader" };
				nameScope.RegisterName("ActivityTileHeader", header);
				Grid.SetRow(header, 0);
				Grid.SetColumn(header, 0);
				// Spanning columns 0–1 keeps the header to the left 50 percent of the width.
				Grid.SetColumnSpan(header, 2);
				header.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileHeaderLabelStyle");
				header.SetBinding(Label.TextProperty, "TileHeader");
				layout.Children.Add(header);

				// A one-unit-high BoxView, coloured below, draws a thin line under the header.
				var separator = new BoxView { HeightRequest = 1, Margin = new Thickness(0) };
				Grid.SetRow(separator, 1);
				Grid.SetColumnSpan(separator, 2);
				Grid.SetColumn(separator, 0);
				separator.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.PrimaryTextColor");
				layout.Children.Add(separator);

				var activityGrid = new Grid();
				Grid.SetRow(activityGrid, 2);
				Grid.SetColumn(activityGrid, 0);
				// Spanning columns 0–2 leaves column 3 free for the right-hand label.
				Grid.SetColumnSpan(activityGrid, 3);
				activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				activityGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				var dailyLabel = new Label { AutomationId = "TA-TodaySteps" };
				dailyLabel.SetDynamicResource(VisualElement.StyleProperty, "MenuTileDailyLabelStyle");
				Grid.SetRow(dailyLabel, 0);
				dailyLabel.SetBinding(Label.TextProperty, "DailyActivity");
				activityGrid.Children.Add(dailyLabel);

				var comparisonStack = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Start,
					Orientation = StackOrientation.Horizontal,
					Padding = new Thickness(0, 0, 0, 10)
				};
				Grid.SetRow(comparisonStack, 1);
				// A headless layout is not rendered as a view of its own; its children are placed
				// straight in the parent.
				CompressedLayout.SetIsHeadless(comparisonStack, true);

				var yesterdayFrame = new Frame();
				yesterdayFrame.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayFrameStyle");

				var comparedLabel = new Label { AutomationId = "TA-ActivityTileComparedDuration" };
				comparedLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileYesterdayLabelStyle");
				comparedLabel.SetBinding(Label.TextProperty, new Binding("ComparedToYesterday", stringFormat: "{0}"));
				comparedLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.StepCounterColor");
				yesterdayFrame.Content = comparedLabel;
				comparisonStack.Children.Add(yesterdayFrame);

				var yesterdayLabel = new Label { AutomationId = "TA-ActivityTileYesterdayLabel" };
				yesterdayLabel.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBaseLabelStyle");
				var translation = new TranslateExtension { Text = "WellbeingNormeVan_ActivityTile_Compared_To_Yesterday" };
				// ProvideValue runs once, with no service provider, so the text is fixed when the
				// tile is built rather than bound.
				yesterdayLabel.Text = (string)((IMarkupExtension)translation).ProvideValue(null);
				comparisonStack.Children.Add(yesterdayLabel);

				activityGrid.Children.Add(comparisonStack);
				layout.Children.Add(activityGrid);

				var backgroundIcon = new Label
				{
					Margin = new Thickness(0, 0, 10, 10),
					AutomationId = "TA-ActivityTileBackground"
				};
				Grid.SetRow(backgroundIcon, 0);
				Grid.SetColumn(backgroundIcon, 3);
				// Spanning all four rows of column 3 gives this label the full height of the right
				// column.
				Grid.SetRowSpan(backgroundIcon, 4);
				backgroundIcon.SetDynamicResource(VisualElement.StyleProperty, "ActivityTileBackground");
				backgroundIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
				backgroundIcon.HorizontalOptions = LayoutOptions.CenterAndExpand;
				backgroundIcon.Text = "\uE908";
				layout.Children.Add(backgroundIcon);

				// The grid becomes the frame's content only after all its children are added.
				tile.Content = layout;
				return tile;
			}
		}
	}
}
