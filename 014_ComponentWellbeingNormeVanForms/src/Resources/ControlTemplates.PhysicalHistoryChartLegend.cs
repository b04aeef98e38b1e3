/*
 * Builds the visual tree for a three-row chart legend in code: a total-duration line, then one row
 * each for moderate and fast movement. Each row pairs fixed or translated captions with durations
 * bound through TemplateBinding to the templated control's BindingContext. Translate resolves
 * caption text through TranslateExtension, and CreateServiceProvider gives it the parent chain and
 * name scope that a markup extension receives during XAML loading.
 */
using System;
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
	public partial class ControlTemplates : ResourceDictionary
	{
		private sealed partial class PhysicalHistoryChartLegendTemplate
		{
			internal object LoadDataTemplate ()
			{
				// The three Auto rows size to their content, and RowSpacing 2 keeps the legend
				// lines close together.
				var rootTemplate = new Grid () {RowSpacing = 2, RowDefinitions =
				{
					new RowDefinition {Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
					new RowDefinition {Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")},
					new RowDefinition {Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto")}
				}
				};
				// The name scope is attached to the root and passed to every service provider, so
				// the extensions share one scope per template instance.
				var nameScope = new NameScope ();
				NameScope.SetNameScope (rootTemplate, nameScope);

				var overallStackLayout = new StackLayout () {HorizontalOptions = LayoutOptions.Start};
				Grid.SetRow (overallStackLayout, 0);
				var OverallActivityLabel = new Label () {AutomationId = "TA-OverallActivityLabel", VerticalOptions = LayoutOptions.Start};
				OverallActivityLabel.SetDynamicResource (VisualElement.StyleProperty, "OverallActivityLabelStyle");
				var formattedString = new FormattedString ();
				var durationCaptionSpan = new Span ();
				// The parent chain is listed innermost first: the span, its FormattedString, the
				// label, the stack and the root. It is passed explicitly because the span is not
				// yet added to anything.
				durationCaptionSpan.Text = Translate ("WellbeingNormeVan_HistoryChart_Overall_Duration",
					CreateServiceProvider (Span.TextProperty, nameScope, durationCaptionSpan, formattedString, OverallActivityLabel, overallStackLayout, rootTemplate));
				formattedString.Spans.Add (durationCaptionSpan);
				var durationValueSpan = new Span ();
				// The format puts a space before the value, so an OverallDurationLabel of "2h"
				// renders as " 2h" after the caption.
				durationValueSpan.SetBinding (Span.TextProperty, new TemplateBinding ("BindingContext.OverallDurationLabel", stringFormat: " {0}"));
				formattedString.Spans.Add (durationValueSpan);
				OverallActivityLabel.FormattedText = formattedString;
				overallStackLayout.Children.Add (OverallActivityLabel);
				rootTemplate.Children.Add (overallStackLayout);

				var ActivityChartModerateLegendIcon = new StackLayout () {HorizontalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand};
				Grid.SetRow (ActivityChartModerateLegendIcon, 1);
				var ModerateMovementLegendLabel = new Label () {AutomationId = "TA-ModerateMovementLegendLabel"};
				ModerateMovementLegendLabel.SetDynamicResource (VisualElement.StyleProperty, "ActivityChartModerateLegendIconStyle");
				// The moderate and fast rows use this same character and tell it apart only
				// through their different dynamic styles.
				ModerateMovementLegendLabel.Text = "\uE912";
				ActivityChartModerateLegendIcon.Children.Add (ModerateMovementLegendLabel);
				var ModerateMovementLabel = new Label () {AutomationId = "TA-ModerateMovementLabel"};
				ModerateMovementLabel.SetDynamicResource (VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
				ModerateMovementLabel.Text = Translate ("WellbeingNormeVan_HistoryChart_Moderate_Activity",
					CreateServiceProvider (Label.TextProperty, nameScope, ModerateMovementLabel, ActivityChartModerateLegendIcon, rootTemplate));
				ActivityChartModerateLegendIcon.Children.Add (ModerateMovementLabel);
				// The duration shares the caption's style, so both parts of the row look alike.
				var ModerateMovementDuration = new Label () {AutomationId = "TA-ModerateMovementDuration"};
				ModerateMovementDuration.SetDynamicResource (VisualElement.StyleProperty, "ChartActivityModerateLabelStyle");
				ModerateMovementDuration.SetBinding (Label.TextProperty, new TemplateBinding ("BindingContext.ModerateMovementDuration"));
				ActivityChartModerateLegendIcon.Children.Add (ModerateMovementDuration);
				rootTemplate.Children.Add (ActivityChartModerateLegendIcon);

				var ActivityChartFastLegendIcon = new StackLayout () {HorizontalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.CenterAndExpand};
				// This row repeats the moderate row's structure in grid row 2, with fast-movement
				// keys, styles and the FastMovementDuration binding.
				Grid.SetRow (ActivityChartFastLegendIcon, 2);
				var FastMovementLegendLabel = new Label () {AutomationId = "TA-FastMovementLegendLabel"};
				FastMovementLegendLabel.SetDynamicResource (VisualElement.StyleProperty, "ActivityChartFastLegendIconStyle");
				FastMovementLegendLabel.Text = "\uE912";
				ActivityChartFastLegendIcon.Children.Add (FastMovementLegendLabel);
				var FastMovementLabel = new Label () {AutomationId = "TA-FastMovementLabel"};
				FastMovementLabel.SetDynamicResource (VisualElement.StyleProperty, "ChartActivityFastLabelStyle");
				FastMovementLabel.Text = Translate ("WellbeingNormeVan_HistoryChart_Fast_Activity",
					CreateServiceProvider (Label.TextProperty, nameScope, FastMovementLabel, ActivityChartFastLegendIcon, rootTemplate));
				ActivityChartFastLegendIcon.Children.Add (FastMovementLabel);
				var FastMovementDuration = new Label () {AutomationId = "TA-FastMovementDuration"};
				FastMovementDuration.SetDynamicResource (VisualElement.StyleProperty, "ChartActivityFastLabelStyle");
				FastMovementDuration.SetBinding (Label.TextProperty, new TemplateBinding ("BindingContext.FastMovementDuration"));
				ActivityChartFastLegendIcon.Children.Add (FastMovementDuration);
				rootTemplate.Children.Add (ActivityChartFastLegendIcon);
				return rootTemplate;
			}

			/// <summary>
			/// The key is set as the extension's Text, and the result is cast to string, so a
			/// non-string value from ProvideValue throws InvalidCastException here.
			/// </summary>
			string Translate (string key, IServiceProvider serviceProvider)
			{
				var translateExtension = new TranslateExtension { Text = key };
				return (string)((IMarkupExtension)translateExtension).ProvideValue (serviceProvider);
			}

			/// <summary>
			/// The result lists the given parents first, then the contents of the parentValues
			/// field. The first object is the one whose targetProperty is being set.
			/// </summary>
			IServiceProvider CreateServiceProvider (BindableProperty targetProperty, INameScope nameScope, params object[] parents)
			{
				// For the row 1 call, with three parents, the array length is 3 plus
				// parentValues.Length. The field's entries start at index 3.
				var objectAndParents = new object[parents.Length + parentValues.Length];
				parents.CopyTo (objectAndParents, 0);
				parentValues.CopyTo (objectAndParents, parents.Length);
				var valueTargetProvider = new SimpleValueTargetProvider (objectAndParents, targetProperty, nameScope);
				var serviceProvider = new XamlServiceProvider ();
				// The same provider is registered for both services, so target lookup and name
				// lookup see one parent chain and one name scope.
				serviceProvider.Add (typeof (IProvideValueTarget), valueTargetProvider);
				serviceProvider.Add (typeof (IReferenceProvider), valueTargetProvider);
				return serviceProvider;
			}
		}
	}
}
