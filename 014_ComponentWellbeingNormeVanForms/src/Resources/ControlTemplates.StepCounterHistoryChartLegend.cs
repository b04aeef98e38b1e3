/*
 * Builds the view of a step-counter chart legend in code: a grid of three auto-sized labels
 * holding an icon, a translated title and the total step count. Styles and colors are set as
 * dynamic resources, so they follow later changes to the resource dictionaries.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Resources {
    public partial class ControlTemplates : global::Xamarin.Forms.ResourceDictionary {

        private sealed partial class StepCounterHistoryChartLegendTemplate {
            internal object LoadDataTemplate() {
                var grid = new Grid { RowSpacing = 2d };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // Auto columns size each label to its content, so the legend is only as wide as
                // its text.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var legendLabel = new Label { AutomationId = "TA-StepCounterLegendLabel" };
                Grid.SetColumn(legendLabel, 0);
                legendLabel.SetDynamicResource(VisualElement.StyleProperty, "StepCounterLegendIconStyle");
                legendLabel.Text = "\uE912";
                grid.Children.Add(legendLabel);

                var titleLabel = new Label { AutomationId = "TA-StepCounterLabel" };
                Grid.SetColumn(titleLabel, 1);
                titleLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
                titleLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.StepCounterColor");
                var titleTranslation = new TranslateExtension { Text = "WellbeingNormeVan_StepCounter_Title" };
                // ProvideValue is called directly with no service provider and the result cast to
                // string, so the title text is fixed when the template is loaded.
                var titleSpan = new Span { Text = (string)((IMarkupExtension)titleTranslation).ProvideValue(null) };
                var titleText = new FormattedString();
                titleText.Spans.Add(titleSpan);
                titleLabel.FormattedText = titleText;
                grid.Children.Add(titleLabel);

                var valueLabel = new Label { AutomationId = "TA-StepCountValue" };
                Grid.SetColumn(valueLabel, 2);
                valueLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
                valueLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.StepCounterColor");
                // TemplateBinding resolves against the templated parent, reading TotalStepCount
                // from that parent's BindingContext; the format adds a leading space, so 5000
                // shows as " 5000" after the title.
                valueLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.TotalStepCount", stringFormat: " {0}"));
                grid.Children.Add(valueLabel);

                // The grid is returned as object, which is the method's declared return type.
                return grid;
            }
        }
    }
}
