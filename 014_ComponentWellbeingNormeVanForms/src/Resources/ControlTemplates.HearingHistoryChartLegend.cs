/*
 * Builds one legend entry for the hearing-history chart: a two-column grid holding a translated
 * hearing title and a duration value. Both labels take the same style and colour from dynamic
 * resources, so theme changes restyle them together.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Component.Wellbeing.NormeVan.Forms.Extensions;

namespace Component.Wellbeing.NormeVan.Forms.Resources {
    public partial class ControlTemplates : ResourceDictionary {
        
        private Grid CreateHearingActivityContent() {
            Grid grid = new Grid();
            grid.RowSpacing = 2D;
            // Both columns are sized to content, so the duration sits directly after the title
            // instead of stretching across the row.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            Label titleLabel = new Label();
            Grid.SetColumn(titleLabel, 0);
            titleLabel.AutomationId = "TA-HearingActivityLabel";
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
            titleLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.HearingActivityColor");
            TranslateExtension titleTranslation = new TranslateExtension();
            titleTranslation.Text = "WellbeingNormeVan_Hearing_Title";
            FormattedString titleText = new FormattedString();
            // The translation is resolved once, while the grid is built, so the title text stays
            // fixed unless the grid is built again.
            titleText.Spans.Add(new Span { Text = (string)((IMarkupExtension)titleTranslation).ProvideValue(null) });
            titleText.Spans.Add(new Span { Text = ":" });
            titleLabel.FormattedText = titleText;
            grid.Children.Add(titleLabel);

            Label durationLabel = new Label();
            Grid.SetColumn(durationLabel, 1);
            durationLabel.AutomationId = "TA-HearingActivityDuration";
            durationLabel.SetDynamicResource(VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
            durationLabel.SetDynamicResource(Label.TextColorProperty, "Wellbeing.HearingActivityColor");
            // The TemplateBinding reads from the templated parent's binding context, so this grid
            // only shows a value when used inside a ControlTemplate. The format adds a leading
            // space, so a value of 2h reads as "Hearing: 2h".
            durationLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.HearingActivityValue", stringFormat: " {0}"));
            grid.Children.Add(durationLabel);

            return grid;
        }
    }
}
