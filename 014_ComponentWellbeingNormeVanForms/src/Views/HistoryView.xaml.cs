/*
 * Builds a history tile in code: a four-button period selector, a category legend and a bound
 * chart, all inside a styled border frame. Period buttons highlight themselves by comparing the
 * view model's CurrentHistorySelection with their own period, and send that period to the
 * HandlePeriodChange command when tapped. The legend swaps control templates from the merged
 * ControlTemplates dictionary according to ChartType.
 */
using Component.Wellbeing.NormeVan.Forms.Extensions;
using Component.Wellbeing.NormeVan.Forms.Resources;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.Contracts.Models;
using Microcharts.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryView : ContentView
    {
        public HistoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources must be set before the legend is built, because the legend's default template
        /// and every legend trigger read Resources by key at creation time.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new ControlTemplates());
            Resources = resources;

            var periodGrid = new Grid();
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            periodGrid.Children.Add(CreatePeriodButton(0, "TA-TodayButton", HistoricPeriod.Day, "WellbeingNormeVan_HistoryChart_Period_Day"));
            periodGrid.Children.Add(CreatePeriodButton(1, "TA-WeekButton", HistoricPeriod.Week, "WellbeingNormeVan_HistoryChart_Period_Week"));
            periodGrid.Children.Add(CreatePeriodButton(2, "TA-MonthButton", HistoricPeriod.Month, "WellbeingNormeVan_HistoryChart_Period_Month"));
            periodGrid.Children.Add(CreatePeriodButton(3, "TA-YearButton", HistoricPeriod.Year, "WellbeingNormeVan_HistoryChart_Period_Year"));

            var periodFrame = new Frame();
            periodFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "Wellbeing.ControlBackgroundColor");
            periodFrame.SetDynamicResource(VisualElement.StyleProperty, "GraphButtonGroupFrameStyle");
            periodFrame.Content = periodGrid;

            var legendView = new TemplatedView();
            Grid.SetRow(legendView, 2);
            legendView.SetBinding(BindableObject.BindingContextProperty, "HistoryContentViewModel");
            legendView.ControlTemplate = (ControlTemplate)Resources["PhysicalHistoryChartLegend"];
            legendView.Triggers.Add(CreateLegendTrigger(NormeVanCategory.PhysicalActivity, "PhysicalHistoryChartLegend"));
            legendView.Triggers.Add(CreateLegendTrigger(NormeVanCategory.SocialActivity, "SocialHistoryChartLegend"));
            legendView.Triggers.Add(CreateLegendTrigger(NormeVanCategory.HearingActivity, "HearingHistoryChartLegend"));
            legendView.Triggers.Add(CreateLegendTrigger(NormeVanCategory.StepCounter, "StepCounterHistoryChartLegend"));

            var headerGrid = new Grid
            {
                Margin = new Thickness(15, 20, 15, 10),
                RowSpacing = 8
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.Children.Add(periodFrame);
            headerGrid.Children.Add(legendView);

            var chartView = new ChartView { AutomationId = "TA-ActivityChart" };
            chartView.SetBinding(ChartView.ChartProperty, "ActivityChartView");
            chartView.SetDynamicResource(VisualElement.StyleProperty, "ActivityHistoryChartStyle");

            var chartLayout = new StackLayout
            {
                Margin = new Thickness(15, 0, 15, 10),
                Padding = new Thickness(0)
            };
            Grid.SetRow(chartLayout, 1);
            chartLayout.Children.Add(chartView);

            var contentGrid = new Grid { RowSpacing = 0 };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.Children.Add(headerGrid);
            contentGrid.Children.Add(chartLayout);

            var borderFrame = new Frame();
            borderFrame.SetDynamicResource(VisualElement.StyleProperty, "BorderFrameTileStyle");
            borderFrame.Content = contentGrid;

            Content = borderFrame;
        }

        /// <summary>
        /// Returns a tappable frame placed in the given grid column. When CurrentHistorySelection
        /// equals period, the frame's background and the label's text colour switch to the
        /// highlight resources.
        /// </summary>
        private static Frame CreatePeriodButton(int column, string automationId, HistoricPeriod period, string textKey)
        {
            var label = new Label();
            label.SetDynamicResource(VisualElement.StyleProperty, "GroupButtonLabelStyle");
            // The text is looked up once from textKey when the button is built.
            label.Text = (string)((IMarkupExtension)new TranslateExtension { Text = textKey }).ProvideValue(null);
            label.SetDynamicResource(Label.TextColorProperty, "Wellbeing.SecondaryTextColor");
            label.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("CurrentHistorySelection"),
                Value = period,
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("Wellbeing.PrimaryTextColor") }
                }
            });

            var frame = new Frame { AutomationId = automationId };
            Grid.SetColumn(frame, column);
            frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "Wellbeing.ControlBackgroundColor");
            frame.SetDynamicResource(VisualElement.StyleProperty, "GraphButtonGroupFrameStyle");
            frame.Triggers.Add(new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("CurrentHistorySelection"),
                Value = period,
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("Wellbeing.PhysicalActivityColor") }
                }
            });

            // The tap passes period itself as the parameter, so one command serves all four
            // buttons.
            var tapGesture = new TapGestureRecognizer
            {
                CommandParameter = period,
                NumberOfTapsRequired = 1
            };
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "HandlePeriodChange");
            frame.GestureRecognizers.Add(tapGesture);

            frame.Content = label;
            return frame;
        }

        /// <summary>
        /// The binding resolves against the legend's own context, HistoryContentViewModel, so
        /// ChartType is read there.
        /// </summary>
        private DataTrigger CreateLegendTrigger(NormeVanCategory category, string templateKey)
        {
            return new DataTrigger(typeof(TemplatedView))
            {
                Binding = new Binding("ChartType"),
                Value = category,
                Setters =
                {
                    new Setter { Property = TemplatedView.ControlTemplateProperty, Value = Resources[templateKey] }
                }
            };
        }
    }
}
