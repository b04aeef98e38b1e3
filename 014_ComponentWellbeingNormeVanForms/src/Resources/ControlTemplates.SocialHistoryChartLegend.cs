using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
	public partial class ControlTemplates : ResourceDictionary
	{
		private sealed partial class SocialHistoryChartLegendTemplate
		{
			internal object LoadDataTemplate()
			{
				var grid = new Grid { RowSpacing = 2 };
				NameScope.SetNameScope(grid, new NameScope());
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var titleLabel = new Label { AutomationId = "TA-ModerateMovementLabel" };
				titleLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
				titleLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.SocialActivityColor");
				Grid.SetColumn(titleLabel, 0);
				var formattedText = new FormattedString();
				formattedText.Spans.Add(new Span { Text = (string)Translate("WellbeingNormeVan_Social_Title") });
				formattedText.Spans.Add(new Span { Text = ":" });
				titleLabel.FormattedText = formattedText;
				grid.Children.Add(titleLabel);

				var levelLabel = new Label { AutomationId = "TA-ModerateMovementDuration" };
				levelLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
				levelLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.SocialActivityColor");
				levelLabel.Text = "";
				Grid.SetColumn(levelLabel, 1);
				levelLabel.Triggers.Add(CreateLevelTrigger("0", ""));
				levelLabel.Triggers.Add(CreateLevelTrigger("1", Translate("WellbeingNormeVan_Social_Low_Level")));
				levelLabel.Triggers.Add(CreateLevelTrigger("2", Translate("WellbeingNormeVan_Social_Medium_Level")));
				levelLabel.Triggers.Add(CreateLevelTrigger("3", Translate("WellbeingNormeVan_Social_High_Level")));
				levelLabel.Triggers.Add(CreateLevelTrigger("4", Translate("WellbeingNormeVan_Social_VeryHigh_Level")));
				grid.Children.Add(levelLabel);

				return grid;
			}

			private static DataTrigger CreateLevelTrigger(string level, object text)
			{
				var trigger = new DataTrigger(typeof(Label))
				{
					Binding = new TemplateBinding("BindingContext.SocialActivityLevel"),
					Value = level
				};
				trigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = text });
				return trigger;
			}

			private static object Translate(string key)
			{
				return ((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
			}
		}
	}
}
